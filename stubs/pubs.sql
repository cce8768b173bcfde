-- The SQL Server stand-in's Service Broker catalog.
create table schemas (schema_id, name);
create table database_principals (principal_id, name);
create table service_queues (schema_id, name);
create table services (principal_id, name);
create table service_contracts (principal_id, name);
create table service_message_types (principal_id, name, validation_desc);
insert into schemas values (1, 'dbo'), (2, 'sales');
insert into database_principals values (1, 'sa'), (2, 'guest');
insert into service_queues values (1, 'ErrorsQueue'), (1, 'EventsQueue'), (2, 'OrdersQueue');
insert into services values (1, 'http://schemas.microsoft.com/SQL/Notifications/QueryNotificationService'),
 (2, 'http://schemas.microsoft.com/SQL/Notifications/QueryNotificationService'), (1, 'Orders');
insert into service_contracts values (1, 'http://schemas.microsoft.com/SQL/Notifications/PostEventNotification'),
 (2, 'http://schemas.microsoft.com/SQL/Notifications/PostEventNotification'), (1, 'Orders');
insert into service_message_types values (1, 'http://schemas.microsoft.com/SQL/ServiceBroker/Error', 'XML'),
 (2, 'http://schemas.microsoft.com/SQL/ServiceBroker/Error', 'XML'),
 (1, 'http://schemas.microsoft.com/SQL/ServiceBroker/Error', 'EMPTY'), (1, 'Order', 'XML');
