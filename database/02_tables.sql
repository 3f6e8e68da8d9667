-- The catalogue's tables (database ApplicationCatalogue). Booleans are BOOLEAN and counts INT,
-- the types the data access reads.

CREATE TABLE Contact (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  ContactName VARCHAR(200) NOT NULL,
  EmailAddress VARCHAR(200) NULL,
  ExternalContractor BOOLEAN NOT NULL DEFAULT FALSE,
  LeftCompany BOOLEAN NOT NULL DEFAULT FALSE,
  IsUser BOOLEAN NOT NULL DEFAULT FALSE,
  Username VARCHAR(100) NULL UNIQUE,
  Password VARCHAR(200) NULL,
  LockedOut BOOLEAN NOT NULL DEFAULT FALSE,
  LastLogin DATETIME NULL,
  UserRights INT NOT NULL DEFAULT 1
);

CREATE TABLE UserSession (
  SessionId CHAR(36) PRIMARY KEY,
  ContactId INT NOT NULL REFERENCES Contact (Id),
  CreatedDateTime DATETIME NOT NULL,
  LastUsed DATETIME NOT NULL,
  EndedDateTime DATETIME NULL
);

-- Reference tables
CREATE TABLE ApplicationGroup (Id INT AUTO_INCREMENT PRIMARY KEY, GroupName VARCHAR(100) NOT NULL UNIQUE, GroupDescription VARCHAR(500) NULL);
CREATE TABLE CloudProvider (Id INT AUTO_INCREMENT PRIMARY KEY, ProviderName VARCHAR(100) NOT NULL UNIQUE);
CREATE TABLE CPUType (Id INT AUTO_INCREMENT PRIMARY KEY, CPUArchitecture VARCHAR(100) NOT NULL UNIQUE);
CREATE TABLE DotNetFramework (Id INT AUTO_INCREMENT PRIMARY KEY, DotNetVersion VARCHAR(100) NOT NULL UNIQUE, EndOfSupport DATE NULL);
CREATE TABLE InstanceType (Id INT AUTO_INCREMENT PRIMARY KEY, InstanceType VARCHAR(100) NOT NULL UNIQUE);
CREATE TABLE MessageQueueProvider (Id INT AUTO_INCREMENT PRIMARY KEY, ProviderName VARCHAR(100) NOT NULL UNIQUE);
CREATE TABLE OperatingSystem (Id INT AUTO_INCREMENT PRIMARY KEY, OperatingSystem VARCHAR(100) NOT NULL UNIQUE);
CREATE TABLE ServerlessProvider (Id INT AUTO_INCREMENT PRIMARY KEY, ProviderName VARCHAR(100) NOT NULL UNIQUE);
CREATE TABLE ServerRole (Id INT AUTO_INCREMENT PRIMARY KEY, RoleName VARCHAR(100) NOT NULL UNIQUE);
CREATE TABLE VirtualizationSoftware (Id INT AUTO_INCREMENT PRIMARY KEY, ProductName VARCHAR(100) NOT NULL UNIQUE,
  CloudProviderId INT NULL REFERENCES CloudProvider (Id), LicenseExpiry DATE NULL, Notes TEXT NULL);
CREATE TABLE ThirdPartyDependency (Id INT AUTO_INCREMENT PRIMARY KEY, DependencyName VARCHAR(200) NOT NULL, Version VARCHAR(50) NULL, Notes TEXT NULL);
CREATE TABLE Language (Id INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(100) NOT NULL, Version VARCHAR(50) NULL, Notes TEXT NULL);

-- The catalogue of reference tables; Id is the ReferenceTable value. ValuesSource is the table
-- or view whose rows are the values, CaptionColumn the column a lookup shows.
CREATE TABLE SystemReferenceTable (
  Id INT PRIMARY KEY,
  Title VARCHAR(100) NOT NULL,
  ReferenceTableDescription VARCHAR(500) NOT NULL,
  CanDeleteValues BOOLEAN NOT NULL,
  TableName VARCHAR(64) NOT NULL,
  ValuesSource VARCHAR(64) NOT NULL,
  CaptionColumn VARCHAR(64) NOT NULL
);

-- Core entities
CREATE TABLE Solution (Id INT AUTO_INCREMENT PRIMARY KEY, SolutionName VARCHAR(200) NOT NULL, SourceControl VARCHAR(500) NULL, Notes TEXT NULL);

CREATE TABLE Application (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  ApplicationName VARCHAR(200) NOT NULL,
  Description TEXT NULL,
  Notes TEXT NULL,
  Active BOOLEAN NOT NULL DEFAULT TRUE,
  CustomerFacing BOOLEAN NOT NULL DEFAULT FALSE,
  SupportEndDate DATE NULL,
  SolutionId INT NULL REFERENCES Solution (Id),
  ApplicationGroupId INT NULL REFERENCES ApplicationGroup (Id),
  CPUArchitectureId INT NULL REFERENCES CPUType (Id),
  SourceControl VARCHAR(500) NULL,
  CreatedBy VARCHAR(100) NOT NULL DEFAULT '',
  CreatedDateTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UpdatedBy VARCHAR(100) NULL,
  UpdatedDate DATETIME NULL
);

CREATE TABLE Server (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  ServerName VARCHAR(200) NOT NULL,
  ServerRoleId INT NOT NULL REFERENCES ServerRole (Id),
  InstanceTypeId INT NOT NULL DEFAULT 0,
  CanUseDNS BOOLEAN NOT NULL DEFAULT FALSE,
  PrimaryServer BOOLEAN NOT NULL DEFAULT FALSE,
  Notes TEXT NULL,
  CloudProviderId INT NULL REFERENCES CloudProvider (Id),
  OperatingSystemId INT NULL REFERENCES OperatingSystem (Id),
  ServerlessProviderId INT NULL REFERENCES ServerlessProvider (Id),
  LoadBalancedById INT NULL REFERENCES Server (Id),
  VirtualizationHostId INT NULL REFERENCES Server (Id),
  VirtualizationSoftwareId INT NULL REFERENCES VirtualizationSoftware (Id),
  VirtualServerName VARCHAR(200) NULL,
  DeploymentSlot BOOLEAN NOT NULL DEFAULT FALSE,
  CreatedBy VARCHAR(100) NOT NULL DEFAULT '',
  CreatedDateTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UpdatedBy VARCHAR(100) NULL,
  UpdatedDate DATETIME NULL
);

CREATE TABLE IPAddress (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  ServerId INT NOT NULL REFERENCES Server (Id),
  IPAddressV4 VARCHAR(15) NULL,
  IPAddressV6 VARCHAR(45) NULL,
  FixedIP BOOLEAN NOT NULL DEFAULT FALSE
);

CREATE TABLE DatabaseServerInstance (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  ServerId INT NOT NULL REFERENCES Server (Id),
  InstanceName VARCHAR(100) NOT NULL DEFAULT '[Default]',
  InstancePort INT NOT NULL DEFAULT 1433,
  Version TEXT NULL
);

CREATE TABLE CatalogueDatabase (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  DatabaseServerInstanceId INT NOT NULL REFERENCES DatabaseServerInstance (Id),
  DatabaseName VARCHAR(200) NOT NULL,
  DatabaseExists BOOLEAN NOT NULL DEFAULT TRUE,
  IsReplicated BOOLEAN NOT NULL DEFAULT FALSE,
  InstanceTypeId INT NOT NULL DEFAULT 0,
  Notes TEXT NULL
);

CREATE TABLE WebSite (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  ServerId INT NOT NULL REFERENCES Server (Id),
  ParentSiteId INT NULL REFERENCES WebSite (Id),
  ApplicationOrVirtualFolder INT NULL,
  SiteName VARCHAR(200) NOT NULL,
  PathForFiles VARCHAR(500) NULL,
  PhysicalPath VARCHAR(500) NULL,
  InstanceTypeId INT NOT NULL DEFAULT 0,
  LoadBalancerId INT NULL REFERENCES Server (Id),
  Notes TEXT NULL
);

CREATE TABLE WebSiteBinding (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  WebSiteId INT NOT NULL REFERENCES WebSite (Id),
  IPAddressId INT NULL REFERENCES IPAddress (Id),
  LinkAddress VARCHAR(500) NULL,
  WebAddress VARCHAR(500) NULL,
  IncludesHTTPS BOOLEAN NOT NULL DEFAULT FALSE,
  SSLCertificateName VARCHAR(200) NULL,
  SSLPort INT NULL,
  StandardPort INT NULL
);

-- Join tables
CREATE TABLE ApplicationProductSpecialist (ApplicationId INT NOT NULL REFERENCES Application (Id), ProductSpecialistId INT NOT NULL REFERENCES Contact (Id),
  PrimaryContact BOOLEAN NOT NULL DEFAULT FALSE, PRIMARY KEY (ApplicationId, ProductSpecialistId));
CREATE TABLE ApplicationServer (ApplicationId INT NOT NULL REFERENCES Application (Id), ServerId INT NOT NULL REFERENCES Server (Id), PRIMARY KEY (ApplicationId, ServerId));
CREATE TABLE ApplicationDatabase (ApplicationId INT NOT NULL REFERENCES Application (Id), DatabaseId INT NOT NULL REFERENCES CatalogueDatabase (Id),
  PRIMARY KEY (ApplicationId, DatabaseId));
CREATE TABLE ApplicationWebSite (ApplicationId INT NOT NULL REFERENCES Application (Id), WebSiteId INT NOT NULL REFERENCES WebSite (Id), PRIMARY KEY (ApplicationId, WebSiteId));
CREATE TABLE ApplicationDependency (ApplicationId INT NOT NULL REFERENCES Application (Id), DependsOnApplicationId INT NOT NULL REFERENCES Application (Id),
  PRIMARY KEY (ApplicationId, DependsOnApplicationId));
-- Values of the DotNetFramework (4), ThirdPartyDependency (11) and Languages (12) reference tables used by an application
CREATE TABLE ApplicationReferenceValue (ApplicationId INT NOT NULL REFERENCES Application (Id), ReferenceTableId INT NOT NULL, ValueId INT NOT NULL,
  PRIMARY KEY (ApplicationId, ReferenceTableId, ValueId));

-- Seed rows that the enumerations need
SET SESSION sql_mode = CONCAT(@@sql_mode, ',NO_AUTO_VALUE_ON_ZERO');
INSERT INTO InstanceType (Id, InstanceType) VALUES (0, 'Unknown'), (1, 'Development'), (2, 'Test'), (3, 'UAT'), (4, 'Production'),
  (5, 'Mixed Environments'), (6, 'Utility');
INSERT INTO ServerRole (Id, RoleName) VALUES (1, 'Database Server'), (2, 'Docker Server'), (3, 'Message Queue Host'), (4, 'EMail Server'),
  (5, 'Web Server'), (6, 'Load Balancer'), (7, 'Docker Instance'), (8, 'Deployment Slot'), (9, 'Virtual Machine Host'), (10, 'Utility'), (11, 'Blob Store');
INSERT INTO SystemReferenceTable (Id, Title, ReferenceTableDescription, CanDeleteValues, TableName, ValuesSource, CaptionColumn) VALUES
  (1, 'Application Groups', 'Groups that applications belong to', TRUE, 'ApplicationGroup', 'ApplicationGroup', 'GroupName'),
  (2, 'Cloud Providers', 'Where servers are hosted', TRUE, 'CloudProvider', 'CloudProvider', 'ProviderName'),
  (3, 'CPU Types', 'CPU architectures', TRUE, 'CPUType', 'CPUType', 'CPUArchitecture'),
  (4, '.NET Frameworks', '.NET versions used by applications', TRUE, 'DotNetFramework', 'DotNetFrameworkValues', 'DotNetVersion'),
  (5, 'Instance Types', 'Environments', FALSE, 'InstanceType', 'InstanceType', 'InstanceType'),
  (6, 'Message Queue Providers', 'Message queue software', TRUE, 'MessageQueueProvider', 'MessageQueueProvider', 'ProviderName'),
  (7, 'Operating Systems', 'Operating systems of servers', TRUE, 'OperatingSystem', 'OperatingSystem', 'OperatingSystem'),
  (8, 'Serverless Providers', 'Serverless hosting', TRUE, 'ServerlessProvider', 'ServerlessProvider', 'ProviderName'),
  (9, 'Server Roles', 'Roles of servers', FALSE, 'ServerRole', 'ServerRole', 'RoleName'),
  (10, 'Virtualization Software', 'Virtual machine software', TRUE, 'VirtualizationSoftware', 'VirtualizationSoftwareValues', 'ProductName'),
  (11, 'Third Party Dependencies', 'Third party components used by applications', TRUE, 'ThirdPartyDependency', 'ThirdPartyDependency', 'DependencyName'),
  (12, 'Languages', 'Programming languages used by applications', TRUE, 'Language', 'Language', 'Name');

-- Values with their computed display classes
CREATE VIEW DotNetFrameworkValues AS
  SELECT F.Id, F.DotNetVersion, F.EndOfSupport,
         CASE WHEN F.EndOfSupport < CURDATE() THEN 'text-danger' WHEN F.EndOfSupport < CURDATE() + INTERVAL 12 MONTH THEN 'text-warning' ELSE '' END AS DisplayClass
  FROM DotNetFramework F;
CREATE VIEW VirtualizationSoftwareValues AS
  SELECT V.Id, V.ProductName, V.CloudProviderId, C.ProviderName AS CloudProvider, V.LicenseExpiry, V.Notes,
         CASE WHEN V.LicenseExpiry < CURDATE() THEN 'text-danger' WHEN V.LicenseExpiry < CURDATE() + INTERVAL 3 MONTH THEN 'text-warning' ELSE '' END AS DisplayClass
  FROM VirtualizationSoftware V LEFT JOIN CloudProvider C ON C.Id = V.CloudProviderId;

-- Every use of a reference table value, for usage counts and delete checks
CREATE VIEW ReferenceValueUsage AS
  SELECT 1 AS ReferenceTableId, ApplicationGroupId AS RecordId FROM Application WHERE ApplicationGroupId IS NOT NULL
  UNION ALL SELECT 2, CloudProviderId FROM Server WHERE CloudProviderId IS NOT NULL
  UNION ALL SELECT 2, CloudProviderId FROM VirtualizationSoftware WHERE CloudProviderId IS NOT NULL
  UNION ALL SELECT 3, CPUArchitectureId FROM Application WHERE CPUArchitectureId IS NOT NULL
  UNION ALL SELECT 5, InstanceTypeId FROM Server
  UNION ALL SELECT 5, InstanceTypeId FROM CatalogueDatabase
  UNION ALL SELECT 5, InstanceTypeId FROM WebSite
  UNION ALL SELECT 7, OperatingSystemId FROM Server WHERE OperatingSystemId IS NOT NULL
  UNION ALL SELECT 8, ServerlessProviderId FROM Server WHERE ServerlessProviderId IS NOT NULL
  UNION ALL SELECT 9, ServerRoleId FROM Server
  UNION ALL SELECT 10, VirtualizationSoftwareId FROM Server WHERE VirtualizationSoftwareId IS NOT NULL
  UNION ALL SELECT ReferenceTableId, ValueId FROM ApplicationReferenceValue;
