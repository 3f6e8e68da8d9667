-- Reference tables: a table with its values and usage counts, one value for editing, and the
-- create, update and delete procedures of the save models.
DELIMITER //

-- Id is the ReferenceTable value: the header, its values, then each used value's count
CREATE PROCEDURE RetrieveReferenceTable(Id INT)
BEGIN
  DECLARE Source VARCHAR(64);
  SELECT R.ValuesSource INTO Source FROM SystemReferenceTable R WHERE R.Id = Id;
  SELECT R.Id, R.CanDeleteValues, R.ReferenceTableDescription, R.Title FROM SystemReferenceTable R WHERE R.Id = Id;
  SET @Statement = CONCAT('SELECT * FROM ', Source, ' ORDER BY Id');
  PREPARE ValuesStatement FROM @Statement;
  EXECUTE ValuesStatement;
  DEALLOCATE PREPARE ValuesStatement;
  SELECT U.RecordId, Utilities.AsInt(COUNT(*)) AS RecordIdCount FROM ReferenceValueUsage U WHERE U.ReferenceTableId = Id GROUP BY U.RecordId;
END //

CREATE PROCEDURE RetrieveReferenceTableValueForEdit(ReferenceTableId INT, Id INT)
BEGIN
  DECLARE Source VARCHAR(64);
  SELECT R.ValuesSource INTO Source FROM SystemReferenceTable R WHERE R.Id = ReferenceTableId;
  SET @Statement = CONCAT('SELECT * FROM ', Source, ' WHERE Id = ?'), @ValueId = Id;
  PREPARE ValueStatement FROM @Statement;
  EXECUTE ValueStatement USING @ValueId;
  DEALLOCATE PREPARE ValueStatement;
  SELECT Utilities.AsBool(R.CanDeleteValues AND NOT EXISTS (SELECT 1 FROM ReferenceValueUsage U WHERE U.ReferenceTableId = ReferenceTableId AND U.RecordId = Id)) AS CanDelete
    FROM SystemReferenceTable R WHERE R.Id = ReferenceTableId;
END //

-- Refuses a value in use (ChildRecordsExist) or of a table whose values may not be deleted
CREATE PROCEDURE DeleteReferenceTableValue(ReferenceTableId INT, Id INT)
BEGIN
  DECLARE TargetTable VARCHAR(64);
  DECLARE CanDelete BOOLEAN;
  SELECT R.TableName, R.CanDeleteValues INTO TargetTable, CanDelete FROM SystemReferenceTable R WHERE R.Id = ReferenceTableId;
  IF EXISTS (SELECT 1 FROM ReferenceValueUsage U WHERE U.ReferenceTableId = ReferenceTableId AND U.RecordId = Id) THEN
    CALL Utilities.DeleteResult(1);
  ELSEIF NOT COALESCE(CanDelete, FALSE) THEN
    CALL Utilities.DeleteResult(2);
  ELSE
    SET @Statement = CONCAT('DELETE FROM ', TargetTable, ' WHERE Id = ?'), @ValueId = Id;
    PREPARE DeleteStatement FROM @Statement;
    EXECUTE DeleteStatement USING @ValueId;
    CALL Utilities.DeleteResult(IF(ROW_COUNT() = 0, 404, 0));
    DEALLOCATE PREPARE DeleteStatement;
  END IF;
END //

CREATE PROCEDURE CreateReferenceTableApplicationGroup(GroupDescription VARCHAR(500), GroupName VARCHAR(100))
BEGIN
  INSERT INTO ApplicationGroup (GroupDescription, GroupName) VALUES (GroupDescription, GroupName);
END //

CREATE PROCEDURE UpdateReferenceTableApplicationGroup(Id INT, GroupDescription VARCHAR(500), GroupName VARCHAR(100))
BEGIN
  UPDATE ApplicationGroup T SET T.GroupDescription = GroupDescription, T.GroupName = GroupName WHERE T.Id = Id;
END //

CREATE PROCEDURE CreateReferenceTableCloudProvider(ProviderName VARCHAR(100))
BEGIN
  INSERT INTO CloudProvider (ProviderName) VALUES (ProviderName);
END //

CREATE PROCEDURE UpdateReferenceTableCloudProvider(Id INT, ProviderName VARCHAR(100))
BEGIN
  UPDATE CloudProvider T SET T.ProviderName = ProviderName WHERE T.Id = Id;
END //

CREATE PROCEDURE CreateReferenceTableDotNetFramework(EndOfSupport DATE, DotNetVersion VARCHAR(100))
BEGIN
  INSERT INTO DotNetFramework (EndOfSupport, DotNetVersion) VALUES (EndOfSupport, DotNetVersion);
END //

CREATE PROCEDURE UpdateReferenceTableDotNetFramework(Id INT, EndOfSupport DATE, DotNetVersion VARCHAR(100))
BEGIN
  UPDATE DotNetFramework T SET T.EndOfSupport = EndOfSupport, T.DotNetVersion = DotNetVersion WHERE T.Id = Id;
END //

CREATE PROCEDURE CreateReferenceTableInstanceType(InstanceType VARCHAR(100))
BEGIN
  INSERT INTO InstanceType (InstanceType) VALUES (InstanceType);
END //

CREATE PROCEDURE UpdateReferenceTableInstanceType(Id INT, InstanceType VARCHAR(100))
BEGIN
  UPDATE InstanceType T SET T.InstanceType = InstanceType WHERE T.Id = Id;
END //

CREATE PROCEDURE CreateReferenceTableLanguages(Name VARCHAR(100), Notes TEXT, Version VARCHAR(50))
BEGIN
  INSERT INTO Language (Name, Notes, Version) VALUES (Name, Notes, Version);
END //

CREATE PROCEDURE UpdateReferenceTableLanguages(Id INT, Name VARCHAR(100), Notes TEXT, Version VARCHAR(50))
BEGIN
  UPDATE Language T SET T.Name = Name, T.Notes = Notes, T.Version = Version WHERE T.Id = Id;
END //

CREATE PROCEDURE CreateReferenceTableMessageQueueProvider(ProviderName VARCHAR(100))
BEGIN
  INSERT INTO MessageQueueProvider (ProviderName) VALUES (ProviderName);
END //

CREATE PROCEDURE UpdateReferenceTableMessageQueueProvider(Id INT, ProviderName VARCHAR(100))
BEGIN
  UPDATE MessageQueueProvider T SET T.ProviderName = ProviderName WHERE T.Id = Id;
END //

CREATE PROCEDURE CreateReferenceTableOperatingSystem(OperatingSystem VARCHAR(100))
BEGIN
  INSERT INTO OperatingSystem (OperatingSystem) VALUES (OperatingSystem);
END //

CREATE PROCEDURE UpdateReferenceTableOperatingSystem(Id INT, OperatingSystem VARCHAR(100))
BEGIN
  UPDATE OperatingSystem T SET T.OperatingSystem = OperatingSystem WHERE T.Id = Id;
END //

CREATE PROCEDURE CreateReferenceTableServerRole(RoleName VARCHAR(100))
BEGIN
  INSERT INTO ServerRole (RoleName) VALUES (RoleName);
END //

CREATE PROCEDURE UpdateReferenceTableServerRole(Id INT, RoleName VARCHAR(100))
BEGIN
  UPDATE ServerRole T SET T.RoleName = RoleName WHERE T.Id = Id;
END //

CREATE PROCEDURE CreateReferenceTableServerlessProvider(ProviderName VARCHAR(100))
BEGIN
  INSERT INTO ServerlessProvider (ProviderName) VALUES (ProviderName);
END //

CREATE PROCEDURE UpdateReferenceTableServerlessProvider(Id INT, ProviderName VARCHAR(100))
BEGIN
  UPDATE ServerlessProvider T SET T.ProviderName = ProviderName WHERE T.Id = Id;
END //

CREATE PROCEDURE CreateReferenceTableThirdPartyDependency(DependencyName VARCHAR(200), Notes TEXT, Version VARCHAR(50))
BEGIN
  INSERT INTO ThirdPartyDependency (DependencyName, Notes, Version) VALUES (DependencyName, Notes, Version);
END //

CREATE PROCEDURE UpdateReferenceTableThirdPartyDependency(Id INT, DependencyName VARCHAR(200), Notes TEXT, Version VARCHAR(50))
BEGIN
  UPDATE ThirdPartyDependency T SET T.DependencyName = DependencyName, T.Notes = Notes, T.Version = Version WHERE T.Id = Id;
END //

CREATE PROCEDURE CreateReferenceTableVirtualizationSoftware(CloudProviderId INT, LicenseExpiry DATE, Notes TEXT, ProductName VARCHAR(100))
BEGIN
  INSERT INTO VirtualizationSoftware (CloudProviderId, LicenseExpiry, Notes, ProductName) VALUES (CloudProviderId, LicenseExpiry, Notes, ProductName);
END //

CREATE PROCEDURE UpdateReferenceTableVirtualizationSoftware(Id INT, CloudProviderId INT, LicenseExpiry DATE, Notes TEXT, ProductName VARCHAR(100))
BEGIN
  UPDATE VirtualizationSoftware T SET T.CloudProviderId = CloudProviderId, T.LicenseExpiry = LicenseExpiry, T.Notes = Notes, T.ProductName = ProductName WHERE T.Id = Id;
END //

DELIMITER ;
