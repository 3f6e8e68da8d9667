-- Drop-down lookups (Id, Caption, Value, and Data* columns that become data attributes) and the
-- values an application is joined to.
DELIMITER //

-- The servers of one role (all servers when no role is given)
CREATE PROCEDURE RetrieveServerRoleForLookup(ServerRole INT)
BEGIN
  SELECT S.Id, S.ServerName AS Caption, S.Id AS Value
    FROM Server S WHERE ServerRole IS NULL OR S.ServerRoleId = ServerRole ORDER BY S.ServerName;
END //

-- Id is a DataTables value: 1 applications, 2 application contacts, 3 databases
CREATE PROCEDURE RetrieveDataTableForLookup(Id INT)
BEGIN
  IF Id = 1 THEN
    SELECT A.Id, A.ApplicationName AS Caption, A.Id AS Value FROM Application A ORDER BY A.ApplicationName;
  ELSEIF Id = 2 THEN
    SELECT C.Id, C.ContactName AS Caption, C.Id AS Value FROM Contact C ORDER BY C.ContactName;
  ELSE
    SELECT D.Id, D.DatabaseName AS Caption, D.Id AS Value FROM CatalogueDatabase D WHERE Id = 3 ORDER BY D.DatabaseName;
  END IF;
END //

-- The values of one reference table (a ReferenceTable value)
CREATE PROCEDURE RetrieveReferenceTableForLookup(ReferenceTable INT)
BEGIN
  SELECT CONCAT('SELECT Id, ', R.CaptionColumn, ' AS Caption, Id AS Value',
                IF(R.ValuesSource LIKE '%Values', ', DisplayClass AS DataDisplayClass', ''), ' FROM ', R.ValuesSource, ' ORDER BY 2')
    INTO @Statement FROM SystemReferenceTable R WHERE R.Id = ReferenceTable;
  PREPARE LookupStatement FROM @Statement;
  EXECUTE LookupStatement;
  DEALLOCATE PREPARE LookupStatement;
END //

-- SystemData: 1 applications, 2 product specialists, 3 servers' IP addresses, 4 solutions
CREATE PROCEDURE RetrieveSystemDataForLookup(SystemData INT)
BEGIN
  IF SystemData = 1 THEN
    SELECT A.Id, A.ApplicationName AS Caption, A.Id AS Value, A.SolutionId AS DataSolutionId FROM Application A ORDER BY A.ApplicationName;
  ELSEIF SystemData = 2 THEN
    SELECT C.Id, C.ContactName AS Caption, C.Id AS Value, C.LeftCompany AS DataLeftCompany FROM Contact C ORDER BY C.ContactName;
  ELSEIF SystemData = 3 THEN
    SELECT I.Id, CONCAT(COALESCE(I.IPAddressV4, I.IPAddressV6), IF(I.FixedIP, ' *', '')) AS Caption, I.Id AS Value, I.ServerId, S.ServerName AS DataServerName
      FROM IPAddress I JOIN Server S ON S.Id = I.ServerId ORDER BY S.ServerName, Caption;
  ELSE
    SELECT S.Id, S.SolutionName AS Caption, S.Id AS Value FROM Solution S WHERE SystemData = 4 ORDER BY S.SolutionName;
  END IF;
END //

CREATE PROCEDURE RetrieveJoinReferenceTableValues(ApplicationId INT, ReferenceTable INT)
BEGIN
  SELECT V.ValueId AS Id FROM ApplicationReferenceValue V WHERE V.ApplicationId = ApplicationId AND V.ReferenceTableId = ReferenceTable ORDER BY V.ValueId;
END //

CREATE PROCEDURE RetrieveJoinTableValues(ApplicationId INT, ReferenceTable INT)
BEGIN
  CALL RetrieveJoinReferenceTableValues(ApplicationId, ReferenceTable);
END //

-- SystemTable is a SystemData value
CREATE PROCEDURE RetrieveJoinSystemTableValues(ApplicationId INT, SystemTable INT)
BEGIN
  IF SystemTable = 1 THEN
    SELECT D.DependsOnApplicationId AS Id FROM ApplicationDependency D WHERE D.ApplicationId = ApplicationId ORDER BY 1;
  ELSEIF SystemTable = 2 THEN
    SELECT P.ProductSpecialistId AS Id FROM ApplicationProductSpecialist P WHERE P.ApplicationId = ApplicationId ORDER BY 1;
  ELSEIF SystemTable = 3 THEN
    SELECT I.Id FROM IPAddress I JOIN ApplicationServer S ON S.ServerId = I.ServerId WHERE S.ApplicationId = ApplicationId ORDER BY 1;
  ELSE
    SELECT A.SolutionId AS Id FROM Application A WHERE A.Id = ApplicationId AND A.SolutionId IS NOT NULL AND SystemTable = 4;
  END IF;
END //

DELIMITER ;
