/*
 * Reads the connection entry named "Pubs" from the application configuration, opens a connection
 * through the provider factory that entry names, and saves schema metadata from it as XML files on
 * the C: drive. It first writes the general collection list, then four named collections together
 * in one DataSet, then each of those four again with restriction values.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;

namespace CustomSchemas
{
    class Program
    {
        static void Main(string[] args)
        {
            var dbset = ConfigurationManager.ConnectionStrings["Pubs"];
            // If the configuration has no "Pubs" entry, dbset is null and this line throws,
            // outside the try block.
            var provider = DbProviderFactories.GetFactory(dbset.ProviderName);
            using (var connection = provider.CreateConnection())
            {
                // The connection string must be set before Open is called.
                connection.ConnectionString = dbset.ConnectionString;
                connection.Open();
                // Only failures after the connection opens are caught and printed; the using block
                // still disposes the connection in every case.
                try
                {
                    // Called with no name, GetSchema returns the list of metadata collections the
                    // provider exposes.
                    var meta = connection.GetSchema();
                    meta.WriteXml(@"c:\metadata.xml");
                    var broker = new DataSet();
                    // The four tables are grouped in one DataSet so that a single WriteXml call
                    // saves them all to one file.
                    broker.Tables.AddRange(new[]
                                                 {
                                                     connection.GetSchema("Queues"),
                                                     connection.GetSchema("Services"),
                                                     connection.GetSchema("Contracts"),
                                                     connection.GetSchema("MessageTypes")
                                                 });
                    broker.WriteXml(@"c:\broker.xml");
                    // Restriction values match the collection's restrictions by position, and null
                    // leaves that position unfiltered, so only the first restriction is applied
                    // here.
                    var queues = connection.GetSchema("Queues", new[] {"dbo", null});
                    queues.WriteXml(@"c:\queues.xml");
                    var services = connection.GetSchema("Services",
                                                        new[]
                                                            {
                                                                "sa",
                                                                @"http://schemas.microsoft.com/SQL/Notifications/QueryNotificationService"
                                                            });
                    services.WriteXml(@"c:\services.xml");
                    // Only the second restriction value filters this result; the first is null.
                    var contracts = connection.GetSchema("Contracts",
                                                         new[]
                                                             {
                                                                 null,
                                                                 @"http://schemas.microsoft.com/SQL/Notifications/PostEventNotification"
                                                             });
                    contracts.WriteXml(@"c:\contracts.xml");
                    var messageTypes = connection.GetSchema("MessageTypes",
                                                             new[]
                                                                 {
                                                                     "sa", "XML",
                                                                     @"http://schemas.microsoft.com/SQL/ServiceBroker/Error"
                                                                 });
                    // Each WriteXml call writes to a fixed path and overwrites any file already
                    // there.
                    messageTypes.WriteXml(@"c:\messagestypes.xml");
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    Console.WriteLine(e.StackTrace);
                }
            }
        }
    }
}
