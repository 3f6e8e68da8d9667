-- Servers of every role, their IP addresses, database instances and databases, virtual machine
-- hosts, web servers and web sites.

-- A server with the names of what it links to, for the list pages
CREATE VIEW ServerList AS
  SELECT S.Id, S.ServerRoleId, S.CanUseDNS, S.InstanceTypeId AS InstanceType, Utilities.AsBool(S.LoadBalancedById IS NOT NULL) AS LoadBalanced,
         S.ServerName, S.Notes, S.PrimaryServer AS IsPrimaryServer, Utilities.AsBool(S.ServerlessProviderId IS NOT NULL) AS Serverless,
         Utilities.AsBool(S.VirtualizationSoftwareId IS NOT NULL) AS VirtualServer, CP.ProviderName AS CloudProvider, O.OperatingSystem,
         V.ProductName, Utilities.AsInt((SELECT COUNT(*) FROM ApplicationServer X WHERE X.ServerId = S.Id)) AS UsageCount
    FROM Server S LEFT JOIN CloudProvider CP ON CP.Id = S.CloudProviderId LEFT JOIN OperatingSystem O ON O.Id = S.OperatingSystemId
         LEFT JOIN VirtualizationSoftware V ON V.Id = S.VirtualizationSoftwareId;

-- A server's display columns and, for editing, the ids behind them
CREATE VIEW ServerDetails AS
  SELECT S.Id, S.CanUseDNS, CP.ProviderName AS CloudProvider, S.CloudProviderId, S.CreatedBy, S.CreatedDateTime, S.InstanceTypeId AS InstanceType,
         S.InstanceTypeId, LB.ServerName AS LoadBalancedBy, S.LoadBalancedById, S.Notes, O.OperatingSystem, S.OperatingSystemId, S.PrimaryServer,
         Utilities.AsBool(S.ServerlessProviderId IS NOT NULL) AS Serverless, SP.ProviderName AS ServerlessProvider, S.ServerlessProviderId, S.ServerName,
         S.UpdatedBy, S.UpdatedDate, H.ServerName AS VirtualServerHost, S.VirtualizationHostId AS VirtualServerHostId, S.VirtualizationHostId,
         V.ProductName AS VirtualMachineSoftware, S.VirtualizationSoftwareId, S.VirtualServerName, S.DeploymentSlot
    FROM Server S LEFT JOIN CloudProvider CP ON CP.Id = S.CloudProviderId LEFT JOIN OperatingSystem O ON O.Id = S.OperatingSystemId
         LEFT JOIN Server LB ON LB.Id = S.LoadBalancedById LEFT JOIN ServerlessProvider SP ON SP.Id = S.ServerlessProviderId
         LEFT JOIN Server H ON H.Id = S.VirtualizationHostId LEFT JOIN VirtualizationSoftware V ON V.Id = S.VirtualizationSoftwareId;

CREATE VIEW SiteBinding AS
  SELECT B.Id, B.WebSiteId, COALESCE(I.IPAddressV4, I.IPAddressV6, '*') AS BoundAddress, B.IncludesHTTPS AS IncludesHttps, B.LinkAddress, B.WebAddress
    FROM WebSiteBinding B LEFT JOIN IPAddress I ON I.Id = B.IPAddressId;

DELIMITER //

-- Adds (Id NULL) or updates a server of one role
CREATE PROCEDURE SaveServer(Id INT, RoleId INT, CanUseDNS BOOLEAN, CloudProviderId INT, InstanceTypeId INT, LoadBalancedById INT, Notes TEXT,
  OperatingSystemId INT, PrimaryServer BOOLEAN, ServerName VARCHAR(200), ServerlessProviderId INT, VirtualizationHostId INT,
  VirtualizationSoftwareId INT, VirtualServerName VARCHAR(200))
BEGIN
  IF Id IS NULL THEN
    INSERT INTO Server (ServerRoleId, CanUseDNS, CloudProviderId, InstanceTypeId, LoadBalancedById, Notes, OperatingSystemId, PrimaryServer, ServerName,
      ServerlessProviderId, VirtualizationHostId, VirtualizationSoftwareId, VirtualServerName)
    VALUES (RoleId, COALESCE(CanUseDNS, FALSE), CloudProviderId, COALESCE(InstanceTypeId, 0), LoadBalancedById, Notes, OperatingSystemId,
      COALESCE(PrimaryServer, FALSE), ServerName, ServerlessProviderId, VirtualizationHostId, VirtualizationSoftwareId, VirtualServerName);
  ELSE
    UPDATE Server S SET S.CanUseDNS = COALESCE(CanUseDNS, FALSE), S.CloudProviderId = CloudProviderId, S.InstanceTypeId = COALESCE(InstanceTypeId, 0),
      S.LoadBalancedById = LoadBalancedById, S.Notes = Notes, S.OperatingSystemId = OperatingSystemId, S.PrimaryServer = COALESCE(PrimaryServer, FALSE),
      S.ServerName = ServerName, S.ServerlessProviderId = ServerlessProviderId, S.VirtualizationHostId = VirtualizationHostId,
      S.VirtualizationSoftwareId = VirtualizationSoftwareId, S.VirtualServerName = VirtualServerName, S.UpdatedDate = NOW()
    WHERE S.Id = Id AND S.ServerRoleId = RoleId;
  END IF;
END //

-- Deletes a server and its IP addresses; refused while applications, instances, sites or machines use it
CREATE PROCEDURE DeleteServer(Id INT, RoleId INT)
BEGIN
  IF EXISTS (SELECT 1 FROM ApplicationServer X WHERE X.ServerId = Id) OR EXISTS (SELECT 1 FROM DatabaseServerInstance I WHERE I.ServerId = Id)
     OR EXISTS (SELECT 1 FROM WebSite W WHERE W.ServerId = Id OR W.LoadBalancerId = Id)
     OR EXISTS (SELECT 1 FROM Server S WHERE S.VirtualizationHostId = Id OR S.LoadBalancedById = Id) THEN
    CALL Utilities.DeleteResult(1);
  ELSEIF NOT EXISTS (SELECT 1 FROM Server S WHERE S.Id = Id AND S.ServerRoleId = RoleId) THEN
    CALL Utilities.DeleteResult(404);
  ELSE
    UPDATE WebSiteBinding B JOIN IPAddress I ON I.Id = B.IPAddressId SET B.IPAddressId = NULL WHERE I.ServerId = Id;
    DELETE FROM IPAddress WHERE ServerId = Id;
    DELETE FROM Server WHERE Server.Id = Id;
    CALL Utilities.DeleteResult(0);
  END IF;
END //

-- IP addresses
CREATE PROCEDURE CreateIPAddress(FixedIPAddress BOOLEAN, IPAddressV4 VARCHAR(15), IPAddressV6 VARCHAR(45), ServerId INT)
BEGIN
  IF NOT EXISTS (SELECT 1 FROM Server S WHERE S.Id = ServerId) THEN
    SELECT 404 AS Id, 'No such server' AS ErrorMessage, 'Record Not Found' AS ErrorCodeText, 0 AS ItemId;
  ELSE
    INSERT INTO IPAddress (ServerId, IPAddressV4, IPAddressV6, FixedIP) VALUES (ServerId, IPAddressV4, IPAddressV6, COALESCE(FixedIPAddress, FALSE));
    SELECT 0 AS Id, '' AS ErrorMessage, 'Success' AS ErrorCodeText, Utilities.AsInt(LAST_INSERT_ID()) AS ItemId;
  END IF;
END //

CREATE PROCEDURE UpdateIPAddress(Id INT, FixedIPAddress BOOLEAN, IPAddressV4 VARCHAR(15), IPAddressV6 VARCHAR(45), ServerId INT)
BEGIN
  UPDATE IPAddress I SET I.FixedIP = COALESCE(FixedIPAddress, FALSE), I.IPAddressV4 = IPAddressV4, I.IPAddressV6 = IPAddressV6,
    I.ServerId = COALESCE(NULLIF(ServerId, 0), I.ServerId)
  WHERE I.Id = Id;
END //

CREATE PROCEDURE DeleteIPAddress(Id INT)
BEGIN
  UPDATE WebSiteBinding B SET B.IPAddressId = NULL WHERE B.IPAddressId = Id;
  DELETE FROM IPAddress WHERE IPAddress.Id = Id;
END //

CREATE PROCEDURE ReassignIPAddress(Id INT, NewServerId INT)
BEGIN
  UPDATE IPAddress I SET I.ServerId = NewServerId WHERE I.Id = Id AND EXISTS (SELECT 1 FROM Server S WHERE S.Id = NewServerId);
END //

-- Database servers
CREATE PROCEDURE CreateDatabaseServer(CanUseDNS BOOLEAN, CloudProviderId INT, InstanceTypeId INT, LoadBalancedById INT, Notes TEXT, OperatingSystemId INT,
  PrimaryServer BOOLEAN, ServerName VARCHAR(200), ServerlessProviderId INT, VirtualizationHostId INT, VirtualizationSoftwareId INT, VirtualServerName VARCHAR(200))
BEGIN
  CALL SaveServer(NULL, 1, CanUseDNS, CloudProviderId, InstanceTypeId, LoadBalancedById, Notes, OperatingSystemId, PrimaryServer, ServerName,
    ServerlessProviderId, VirtualizationHostId, VirtualizationSoftwareId, VirtualServerName);
END //

CREATE PROCEDURE UpdateDatabaseServer(Id INT, CanUseDNS BOOLEAN, CloudProviderId INT, InstanceTypeId INT, LoadBalancedById INT, Notes TEXT, OperatingSystemId INT,
  PrimaryServer BOOLEAN, ServerName VARCHAR(200), ServerlessProviderId INT, VirtualizationHostId INT, VirtualizationSoftwareId INT, VirtualServerName VARCHAR(200))
BEGIN
  CALL SaveServer(Id, 1, CanUseDNS, CloudProviderId, InstanceTypeId, LoadBalancedById, Notes, OperatingSystemId, PrimaryServer, ServerName,
    ServerlessProviderId, VirtualizationHostId, VirtualizationSoftwareId, VirtualServerName);
END //

CREATE PROCEDURE DeleteDatabaseServer(Id INT)
BEGIN
  CALL DeleteServer(Id, 1);
END //

-- The database servers (or server Id), their IP addresses, instances and databases
CREATE PROCEDURE RetrieveAllDatabaseServers(Id INT)
BEGIN
  SELECT L.* FROM ServerList L WHERE L.ServerRoleId = 1 AND (Id IS NULL OR L.Id = Id) ORDER BY L.ServerName;
  SELECT I.ServerId, I.Id, I.FixedIP, I.IPAddressV4, I.IPAddressV6 FROM IPAddress I JOIN Server S ON S.Id = I.ServerId WHERE S.ServerRoleId = 1 ORDER BY I.Id;
  SELECT I.ServerId, I.Id, I.InstanceName AS ServerInstance, I.Version FROM DatabaseServerInstance I ORDER BY I.InstanceName;
  SELECT D.DatabaseServerInstanceId, D.Id, D.DatabaseExists, D.DatabaseName, D.InstanceTypeId, D.IsReplicated, D.Notes FROM CatalogueDatabase D ORDER BY D.DatabaseName;
END //

CREATE PROCEDURE RetrieveDatabaseServer(Id INT)
BEGIN
  SELECT D.* FROM ServerDetails D WHERE D.Id = Id;
  SELECT I.Id, I.FixedIP, I.IPAddressV4, I.IPAddressV6 FROM IPAddress I WHERE I.ServerId = Id ORDER BY I.Id;
  SELECT I.Id, I.InstanceName, I.InstancePort, I.Version FROM DatabaseServerInstance I WHERE I.ServerId = Id ORDER BY I.InstanceName;
  SELECT D.DatabaseServerInstanceId, D.Id, D.DatabaseExists, D.DatabaseName, D.InstanceTypeId, D.IsReplicated, D.Notes
    FROM CatalogueDatabase D JOIN DatabaseServerInstance I ON I.Id = D.DatabaseServerInstanceId WHERE I.ServerId = Id ORDER BY D.DatabaseName;
  SELECT DISTINCT A.Id, A.ApplicationName FROM Application A JOIN ApplicationServer X ON X.ApplicationId = A.Id WHERE X.ServerId = Id ORDER BY A.ApplicationName;
END //

CREATE PROCEDURE RetrieveDatabaseServerForEdit(Id INT)
BEGIN
  SELECT D.* FROM ServerDetails D WHERE D.Id = Id;
  SELECT I.Id, I.FixedIP, I.IPAddressV4, I.IPAddressV6 FROM IPAddress I WHERE I.ServerId = Id ORDER BY I.Id;
  SELECT DISTINCT A.Id, A.ApplicationName FROM Application A JOIN ApplicationServer X ON X.ApplicationId = A.Id WHERE X.ServerId = Id ORDER BY A.ApplicationName;
END //

-- Stores an instance's version and database names (JSON [{"DatabaseName": ...}]); with
-- DeleteMissingDatabases the instance's databases not in the list are deleted, else marked missing
CREATE PROCEDURE BulkInsertDatabaseNames(InstanceID INT, VersionInformation TEXT, `Databases` LONGTEXT, DeleteMissingDatabases BOOLEAN)
BEGIN
  CREATE TEMPORARY TABLE ImportedName (DatabaseName VARCHAR(200) PRIMARY KEY);
  INSERT IGNORE INTO ImportedName SELECT J.DatabaseName FROM JSON_TABLE(`Databases`, '$[*]' COLUMNS (DatabaseName VARCHAR(200) PATH '$.DatabaseName')) J;
  UPDATE DatabaseServerInstance I SET I.Version = VersionInformation WHERE I.Id = InstanceID;
  INSERT INTO CatalogueDatabase (DatabaseServerInstanceId, DatabaseName, InstanceTypeId)
    SELECT InstanceID, N.DatabaseName, S.InstanceTypeId FROM ImportedName N JOIN DatabaseServerInstance I ON I.Id = InstanceID JOIN Server S ON S.Id = I.ServerId
     WHERE NOT EXISTS (SELECT 1 FROM CatalogueDatabase D WHERE D.DatabaseServerInstanceId = InstanceID AND D.DatabaseName = N.DatabaseName);
  UPDATE CatalogueDatabase D SET D.DatabaseExists = EXISTS (SELECT 1 FROM ImportedName N WHERE N.DatabaseName = D.DatabaseName)
   WHERE D.DatabaseServerInstanceId = InstanceID;
  IF DeleteMissingDatabases THEN
    DELETE X FROM ApplicationDatabase X JOIN CatalogueDatabase D ON D.Id = X.DatabaseId WHERE D.DatabaseServerInstanceId = InstanceID AND NOT D.DatabaseExists;
    DELETE FROM CatalogueDatabase WHERE DatabaseServerInstanceId = InstanceID AND NOT DatabaseExists;
  END IF;
  DROP TEMPORARY TABLE ImportedName;
END //

-- Database instances
CREATE PROCEDURE CreateDatabaseInstance(InstanceName VARCHAR(100), InstancePort INT, Version TEXT, ServerId INT)
BEGIN
  INSERT INTO DatabaseServerInstance (ServerId, InstanceName, InstancePort, Version) VALUES (ServerId, COALESCE(InstanceName, '[Default]'), COALESCE(InstancePort, 1433), Version);
END //

CREATE PROCEDURE UpdateDatabaseInstance(Id INT, InstanceName VARCHAR(100), InstancePort INT, Version TEXT, ServerId INT)
BEGIN
  UPDATE DatabaseServerInstance I SET I.InstanceName = COALESCE(InstanceName, '[Default]'), I.InstancePort = COALESCE(InstancePort, 1433), I.Version = Version,
    I.ServerId = COALESCE(NULLIF(ServerId, 0), I.ServerId)
  WHERE I.Id = Id;
END //

CREATE PROCEDURE DeleteDatabaseInstance(Id INT)
BEGIN
  IF EXISTS (SELECT 1 FROM CatalogueDatabase D WHERE D.DatabaseServerInstanceId = Id) THEN
    CALL Utilities.DeleteResult(1);
  ELSE
    DELETE FROM DatabaseServerInstance WHERE DatabaseServerInstance.Id = Id;
    CALL Utilities.DeleteResult(IF(ROW_COUNT() = 0, 404, 0));
  END IF;
END //

-- The instances (of server Id) with the number of databases each holds
CREATE PROCEDURE RetrieveAllDatabaseInstances(Id INT)
BEGIN
  SELECT I.Id, I.InstanceName AS ServerInstance, I.Version,
         Utilities.AsInt((SELECT COUNT(*) FROM CatalogueDatabase D WHERE D.DatabaseServerInstanceId = I.Id)) AS UsageCount
    FROM DatabaseServerInstance I WHERE Id IS NULL OR I.ServerId = Id ORDER BY I.InstanceName;
END //

-- The instance, its databases, and the number of applications using each database
CREATE PROCEDURE RetrieveDatabaseInstance(Id INT)
BEGIN
  SELECT I.Id, I.ServerId, S.ServerName, I.InstanceName, I.InstancePort, I.Version FROM DatabaseServerInstance I JOIN Server S ON S.Id = I.ServerId WHERE I.Id = Id;
  SELECT D.Id, D.DatabaseExists, D.DatabaseName, D.InstanceTypeId, D.IsReplicated, D.Notes FROM CatalogueDatabase D WHERE D.DatabaseServerInstanceId = Id ORDER BY D.DatabaseName;
  SELECT X.DatabaseId AS RecordId, Utilities.AsInt(COUNT(*)) AS RecordIdCount FROM ApplicationDatabase X JOIN CatalogueDatabase D ON D.Id = X.DatabaseId
   WHERE D.DatabaseServerInstanceId = Id GROUP BY X.DatabaseId;
END //

CREATE PROCEDURE RetrieveDatabaseInstanceForEdit(Id INT)
BEGIN
  CALL RetrieveDatabaseInstance(Id);
END //

-- Databases
CREATE PROCEDURE CreateDatabase(DatabaseExists BOOLEAN, DatabaseName VARCHAR(200), InstanceTypeId INT, IsReplicated BOOLEAN, Notes TEXT, DatabaseServerInstanceId INT)
BEGIN
  INSERT INTO CatalogueDatabase (DatabaseServerInstanceId, DatabaseName, DatabaseExists, IsReplicated, InstanceTypeId, Notes)
  VALUES (DatabaseServerInstanceId, DatabaseName, COALESCE(DatabaseExists, TRUE), COALESCE(IsReplicated, FALSE), COALESCE(InstanceTypeId, 0), Notes);
END //

CREATE PROCEDURE UpdateDatabase(Id INT, DatabaseExists BOOLEAN, DatabaseName VARCHAR(200), InstanceTypeId INT, IsReplicated BOOLEAN, Notes TEXT)
BEGIN
  UPDATE CatalogueDatabase D SET D.DatabaseExists = COALESCE(DatabaseExists, TRUE), D.DatabaseName = DatabaseName, D.InstanceTypeId = COALESCE(InstanceTypeId, 0),
    D.IsReplicated = COALESCE(IsReplicated, FALSE), D.Notes = Notes
  WHERE D.Id = Id;
END //

CREATE PROCEDURE DeleteDatabase(Id INT)
BEGIN
  IF EXISTS (SELECT 1 FROM ApplicationDatabase X WHERE X.DatabaseId = Id) THEN
    CALL Utilities.DeleteResult(1);
  ELSE
    DELETE FROM CatalogueDatabase WHERE CatalogueDatabase.Id = Id;
    CALL Utilities.DeleteResult(IF(ROW_COUNT() = 0, 404, 0));
  END IF;
END //

-- The databases (of instance Id) with the number of applications using each
CREATE PROCEDURE RetrieveAllDatabases(Id INT)
BEGIN
  SELECT D.Id, D.DatabaseExists, D.DatabaseName, D.InstanceTypeId, D.IsReplicated, D.Notes,
         Utilities.AsInt((SELECT COUNT(*) FROM ApplicationDatabase X WHERE X.DatabaseId = D.Id)) AS UsageCount
    FROM CatalogueDatabase D WHERE Id IS NULL OR D.DatabaseServerInstanceId = Id ORDER BY D.DatabaseName;
END //

CREATE PROCEDURE RetrieveDatabase(Id INT)
BEGIN
  SELECT D.Id, D.DatabaseExists, D.DatabaseName, D.InstanceTypeId AS InstanceType, D.IsReplicated, D.Notes, D.DatabaseServerInstanceId, I.ServerId
    FROM CatalogueDatabase D JOIN DatabaseServerInstance I ON I.Id = D.DatabaseServerInstanceId WHERE D.Id = Id;
END //

CREATE PROCEDURE RetrieveDatabaseForEdit(Id INT)
BEGIN
  CALL RetrieveDatabase(Id);
END //

-- Virtual machine hosts; VirtualMachineSoftware is a product name
CREATE PROCEDURE CreateVirtualMachineHost(CanUseDNS BOOLEAN, InstanceTypeId INT, Notes TEXT, ServerName VARCHAR(200), VirtualMachineSoftware VARCHAR(100))
BEGIN
  CALL SaveServer(NULL, 9, CanUseDNS, NULL, InstanceTypeId, NULL, Notes, NULL, FALSE, ServerName, NULL, NULL,
    (SELECT V.Id FROM VirtualizationSoftware V WHERE V.ProductName = VirtualMachineSoftware), NULL);
END //

CREATE PROCEDURE UpdateVirtualMachineHost(Id INT, CanUseDNS BOOLEAN, InstanceTypeId INT, Notes TEXT, ServerName VARCHAR(200), VirtualMachineSoftware VARCHAR(100))
BEGIN
  CALL SaveServer(Id, 9, CanUseDNS, NULL, InstanceTypeId, NULL, Notes, NULL, FALSE, ServerName, NULL, NULL,
    (SELECT V.Id FROM VirtualizationSoftware V WHERE V.ProductName = VirtualMachineSoftware), NULL);
END //

CREATE PROCEDURE DeleteVirtualMachineHost(Id INT)
BEGIN
  CALL DeleteServer(Id, 9);
END //

-- The hosts (or host Id), their IP addresses and the machines each hosts
CREATE PROCEDURE RetrieveAllVirtualMachineHosts(Id INT)
BEGIN
  SELECT L.Id, L.CanUseDNS, L.InstanceType, L.ServerName, L.Notes, L.OperatingSystem, L.ProductName, L.UsageCount
    FROM ServerList L WHERE L.ServerRoleId = 9 AND (Id IS NULL OR L.Id = Id) ORDER BY L.ServerName;
  SELECT I.ServerId, I.Id, I.FixedIP, I.IPAddressV4, I.IPAddressV6 FROM IPAddress I JOIN Server S ON S.Id = I.ServerId WHERE S.ServerRoleId = 9 ORDER BY I.Id;
  SELECT S.VirtualizationHostId, S.Id, S.ServerName AS MachineName FROM Server S WHERE S.VirtualizationHostId IS NOT NULL ORDER BY S.ServerName;
END //

-- The host, its IP addresses, its machines, the machines' IP addresses, and related applications
CREATE PROCEDURE RetrieveVirtualMachineHost(Id INT)
BEGIN
  SELECT D.* FROM ServerDetails D WHERE D.Id = Id;
  SELECT I.Id, I.FixedIP, I.IPAddressV4, I.IPAddressV6 FROM IPAddress I WHERE I.ServerId = Id ORDER BY I.Id;
  SELECT S.Id, S.ServerName AS MachineName FROM Server S WHERE S.VirtualizationHostId = Id ORDER BY S.ServerName;
  SELECT I.ServerId, I.Id, I.FixedIP, I.IPAddressV4, I.IPAddressV6 FROM IPAddress I JOIN Server S ON S.Id = I.ServerId WHERE S.VirtualizationHostId = Id ORDER BY I.Id;
  SELECT DISTINCT A.Id, A.ApplicationName FROM Application A JOIN ApplicationServer X ON X.ApplicationId = A.Id JOIN Server S ON S.Id = X.ServerId
   WHERE S.Id = Id OR S.VirtualizationHostId = Id ORDER BY A.ApplicationName;
END //

CREATE PROCEDURE RetrieveVirtualMachineHostForEdit(Id INT)
BEGIN
  CALL RetrieveVirtualMachineHost(Id);
END //

-- Web servers
CREATE PROCEDURE CreateWebServer(CanUseDNS BOOLEAN, CloudProviderId INT, InstanceTypeId INT, LoadBalancedById INT, Notes TEXT, OperatingSystemId INT,
  PrimaryServer BOOLEAN, ServerName VARCHAR(200), ServerlessProviderId INT, VirtualizationHostId INT, VirtualizationSoftwareId INT, VirtualServerName VARCHAR(200))
BEGIN
  CALL SaveServer(NULL, 5, CanUseDNS, CloudProviderId, InstanceTypeId, LoadBalancedById, Notes, OperatingSystemId, PrimaryServer, ServerName,
    ServerlessProviderId, VirtualizationHostId, VirtualizationSoftwareId, VirtualServerName);
END //

CREATE PROCEDURE UpdateWebServer(Id INT, CanUseDNS BOOLEAN, CloudProviderId INT, InstanceTypeId INT, LoadBalancedById INT, Notes TEXT, OperatingSystemId INT,
  PrimaryServer BOOLEAN, ServerName VARCHAR(200), ServerlessProviderId INT, VirtualizationHostId INT, VirtualizationSoftwareId INT, VirtualServerName VARCHAR(200))
BEGIN
  CALL SaveServer(Id, 5, CanUseDNS, CloudProviderId, InstanceTypeId, LoadBalancedById, Notes, OperatingSystemId, PrimaryServer, ServerName,
    ServerlessProviderId, VirtualizationHostId, VirtualizationSoftwareId, VirtualServerName);
END //

CREATE PROCEDURE DeleteWebServer(Id INT)
BEGIN
  CALL DeleteServer(Id, 5);
END //

-- The web servers (or server Id), their IP addresses and their sites
CREATE PROCEDURE RetrieveAllWebServers(Id INT)
BEGIN
  SELECT L.* FROM ServerList L WHERE L.ServerRoleId = 5 AND (Id IS NULL OR L.Id = Id) ORDER BY L.ServerName;
  SELECT I.ServerId, I.Id, I.FixedIP, I.IPAddressV4, I.IPAddressV6 FROM IPAddress I JOIN Server S ON S.Id = I.ServerId WHERE S.ServerRoleId = 5 ORDER BY I.Id;
  SELECT W.ServerId, W.ParentSiteId, W.Id, W.InstanceTypeId AS InstanceType, W.Notes, W.PathForFiles, S.ServerName, W.SiteName
    FROM WebSite W JOIN Server S ON S.Id = W.ServerId WHERE S.ServerRoleId = 5 ORDER BY W.SiteName;
  SELECT B.* FROM SiteBinding B JOIN WebSite W ON W.Id = B.WebSiteId JOIN Server S ON S.Id = W.ServerId WHERE S.ServerRoleId = 5 ORDER BY B.WebAddress;
END //

-- The server, its IP addresses, related applications, its sites with their child nodes, and the sites' bindings
CREATE PROCEDURE RetrieveWebServer(Id INT)
BEGIN
  SELECT D.* FROM ServerDetails D WHERE D.Id = Id;
  SELECT I.Id, I.FixedIP, I.IPAddressV4, I.IPAddressV6 FROM IPAddress I WHERE I.ServerId = Id ORDER BY I.Id;
  SELECT DISTINCT A.Id, A.ApplicationName FROM Application A JOIN ApplicationServer X ON X.ApplicationId = A.Id WHERE X.ServerId = Id ORDER BY A.ApplicationName;
  SELECT W.Id, W.ParentSiteId, W.InstanceTypeId AS InstanceType, W.Notes, W.PathForFiles, W.ServerId, S.ServerName, W.SiteName, W.ApplicationOrVirtualFolder,
         W.PhysicalPath
    FROM WebSite W JOIN Server S ON S.Id = W.ServerId WHERE W.ServerId = Id ORDER BY W.SiteName;
  SELECT B.* FROM SiteBinding B JOIN WebSite W ON W.Id = B.WebSiteId WHERE W.ServerId = Id ORDER BY B.WebAddress;
END //

-- Web sites
CREATE PROCEDURE CreateWebSite(InstanceTypeId INT, LoadBalancerId INT, Notes TEXT, PathForFiles VARCHAR(500), ServerId INT, ServerName VARCHAR(200), SiteName VARCHAR(200))
BEGIN
  INSERT INTO WebSite (ServerId, SiteName, PathForFiles, InstanceTypeId, LoadBalancerId, Notes)
  VALUES (ServerId, SiteName, PathForFiles, COALESCE(InstanceTypeId, 0), NULLIF(LoadBalancerId, 0), Notes);
END //

CREATE PROCEDURE UpdateWebSite(Id INT, InstanceTypeId INT, LoadBalancerId INT, Notes TEXT, PathForFiles VARCHAR(500), ServerId INT, ServerName VARCHAR(200),
  SiteName VARCHAR(200))
BEGIN
  UPDATE WebSite W SET W.ServerId = COALESCE(NULLIF(ServerId, 0), W.ServerId), W.SiteName = SiteName, W.PathForFiles = PathForFiles,
    W.InstanceTypeId = COALESCE(InstanceTypeId, 0), W.LoadBalancerId = NULLIF(LoadBalancerId, 0), W.Notes = Notes
  WHERE W.Id = Id;
END //

-- Refused while the site has child nodes or applications
CREATE PROCEDURE DeleteWebSite(Id INT)
BEGIN
  IF EXISTS (SELECT 1 FROM WebSite W WHERE W.ParentSiteId = Id) OR EXISTS (SELECT 1 FROM ApplicationWebSite X WHERE X.WebSiteId = Id) THEN
    CALL Utilities.DeleteResult(1);
  ELSE
    DELETE FROM WebSiteBinding WHERE WebSiteId = Id;
    DELETE FROM WebSite WHERE WebSite.Id = Id;
    CALL Utilities.DeleteResult(IF(ROW_COUNT() = 0, 404, 0));
  END IF;
END //

-- The root sites (of server Id)
CREATE PROCEDURE RetrieveAllWebSites(Id INT)
BEGIN
  SELECT W.Id, W.InstanceTypeId AS InstanceType, W.Notes, W.PathForFiles, W.ServerId, S.ServerName, W.SiteName, NULL AS ChildItems
    FROM WebSite W JOIN Server S ON S.Id = W.ServerId WHERE W.ParentSiteId IS NULL AND (Id IS NULL OR W.ServerId = Id) ORDER BY W.SiteName;
END //

-- The site, its bindings, every node beneath it, and related applications
CREATE PROCEDURE RetrieveWebsite(Id INT)
BEGIN
  SELECT W.Id, W.InstanceTypeId AS InstanceType, W.Notes, W.PathForFiles, W.ServerId, S.ServerName, W.SiteName
    FROM WebSite W JOIN Server S ON S.Id = W.ServerId WHERE W.Id = Id;
  SELECT B.* FROM SiteBinding B WHERE B.WebSiteId = Id ORDER BY B.WebAddress;
  WITH RECURSIVE Tree AS (SELECT W.Id FROM WebSite W WHERE W.ParentSiteId = Id UNION SELECT W.Id FROM WebSite W JOIN Tree T ON W.ParentSiteId = T.Id)
  SELECT W.ParentSiteId, W.Id, W.ApplicationOrVirtualFolder, W.SiteName, W.Notes, W.PhysicalPath FROM Tree T JOIN WebSite W ON W.Id = T.Id ORDER BY W.SiteName;
  SELECT DISTINCT A.Id, A.ApplicationName FROM Application A JOIN ApplicationWebSite X ON X.ApplicationId = A.Id WHERE X.WebSiteId = Id ORDER BY A.ApplicationName;
END //

CREATE PROCEDURE RetrieveWebSiteForEdit(Id INT)
BEGIN
  SELECT W.Id, W.InstanceTypeId AS InstanceType, W.LoadBalancerId, W.Notes, W.PathForFiles, W.ServerId, S.ServerName, W.SiteName
    FROM WebSite W JOIN Server S ON S.Id = W.ServerId WHERE W.Id = Id;
  SELECT S.Id, S.ServerName FROM WebSite W JOIN Server S ON S.Id = W.ServerId WHERE W.Id = Id;
  SELECT B.* FROM SiteBinding B WHERE B.WebSiteId = Id ORDER BY B.WebAddress;
END //

DELIMITER ;
