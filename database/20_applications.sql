-- Applications, application contacts and product specialists (both are Contact rows), solutions.
DELIMITER //

CREATE PROCEDURE CreateApplication(ApplicationGroupId INT, CPUArchitectureId INT, PrimaryContact INT, SolutionId INT, Active BOOLEAN,
  ApplicationName VARCHAR(200), CustomerFacing BOOLEAN, Description TEXT, Notes TEXT, SolutionName VARCHAR(200), SourceControl VARCHAR(500), SupportEndDate DATE)
BEGIN
  INSERT INTO Application (ApplicationName, Description, Notes, Active, CustomerFacing, SupportEndDate, SolutionId, ApplicationGroupId, CPUArchitectureId, SourceControl)
  VALUES (ApplicationName, Description, Notes, Active, CustomerFacing, SupportEndDate, NULLIF(SolutionId, 0), NULLIF(ApplicationGroupId, 0), NULLIF(CPUArchitectureId, 0), SourceControl);
  IF PrimaryContact > 0 THEN
    INSERT INTO ApplicationProductSpecialist (ApplicationId, ProductSpecialistId, PrimaryContact) VALUES (LAST_INSERT_ID(), PrimaryContact, TRUE);
  END IF;
END //

CREATE PROCEDURE UpdateApplication(Id INT, ApplicationGroupId INT, CPUArchitectureId INT, PrimaryContact INT, SolutionId INT, Active BOOLEAN,
  ApplicationName VARCHAR(200), CustomerFacing BOOLEAN, Description TEXT, Notes TEXT, SolutionName VARCHAR(200), SourceControl VARCHAR(500), SupportEndDate DATE)
BEGIN
  UPDATE Application A SET A.ApplicationName = ApplicationName, A.Description = Description, A.Notes = Notes, A.Active = Active,
    A.CustomerFacing = CustomerFacing, A.SupportEndDate = SupportEndDate, A.SolutionId = NULLIF(SolutionId, 0),
    A.ApplicationGroupId = NULLIF(ApplicationGroupId, 0), A.CPUArchitectureId = NULLIF(CPUArchitectureId, 0), A.SourceControl = SourceControl,
    A.UpdatedDate = NOW()
  WHERE A.Id = Id;
  IF PrimaryContact > 0 THEN
    UPDATE ApplicationProductSpecialist P SET P.PrimaryContact = FALSE WHERE P.ApplicationId = Id;
    INSERT INTO ApplicationProductSpecialist (ApplicationId, ProductSpecialistId, PrimaryContact) VALUES (Id, PrimaryContact, TRUE)
      ON DUPLICATE KEY UPDATE PrimaryContact = TRUE;
  END IF;
END //

-- The application with the ids that its edit form picks from lists
CREATE PROCEDURE RetrieveApplicationForEdit(Id INT)
BEGIN
  SELECT A.Id, A.Active, A.ApplicationName, A.CustomerFacing, A.Description, A.Notes, S.SolutionName, A.SourceControl, A.SupportEndDate,
         A.ApplicationGroupId, A.CPUArchitectureId, A.SolutionId,
         (SELECT P.ProductSpecialistId FROM ApplicationProductSpecialist P WHERE P.ApplicationId = A.Id AND P.PrimaryContact LIMIT 1) AS PrimaryContact
    FROM Application A LEFT JOIN Solution S ON S.Id = A.SolutionId
   WHERE A.Id = Id;
END //

-- Refused while other applications depend on it
CREATE PROCEDURE DeleteApplication(Id INT)
BEGIN
  IF EXISTS (SELECT 1 FROM ApplicationDependency D WHERE D.DependsOnApplicationId = Id) THEN
    CALL Utilities.DeleteResult(1);
  ELSEIF NOT EXISTS (SELECT 1 FROM Application A WHERE A.Id = Id) THEN
    CALL Utilities.DeleteResult(404);
  ELSE
    DELETE FROM ApplicationProductSpecialist WHERE ApplicationId = Id;
    DELETE FROM ApplicationServer WHERE ApplicationId = Id;
    DELETE FROM ApplicationDatabase WHERE ApplicationId = Id;
    DELETE FROM ApplicationWebSite WHERE ApplicationId = Id;
    DELETE FROM ApplicationDependency WHERE ApplicationId = Id;
    DELETE FROM ApplicationReferenceValue WHERE ApplicationId = Id;
    DELETE FROM Application WHERE Application.Id = Id;
    CALL Utilities.DeleteResult(0);
  END IF;
END //

-- All applications (or those of solution Id), then each one's contacts
CREATE PROCEDURE RetrieveAllApplications(Id INT)
BEGIN
  SELECT A.Id, A.Active, A.ApplicationName, A.CustomerFacing, A.Description, A.Notes, S.SolutionName, A.SourceControl, A.SupportEndDate,
         A.CreatedBy, A.CreatedDateTime, A.UpdatedBy, A.UpdatedDate,
         Utilities.AsInt((SELECT COUNT(*) FROM ApplicationDependency D WHERE D.DependsOnApplicationId = A.Id)) AS UsageCount
    FROM Application A LEFT JOIN Solution S ON S.Id = A.SolutionId
   WHERE Id IS NULL OR A.SolutionId = Id ORDER BY A.ApplicationName;
  SELECT P.ApplicationId, C.Id, C.ContactName, C.EmailAddress, C.ExternalContractor, C.LeftCompany, C.IsUser, P.PrimaryContact
    FROM ApplicationProductSpecialist P JOIN Contact C ON C.Id = P.ProductSpecialistId ORDER BY P.PrimaryContact DESC, C.ContactName;
END //

CREATE PROCEDURE RetrieveApplication(Id INT)
BEGIN
  SELECT A.Id, A.Active, A.ApplicationName, A.CustomerFacing, A.Description, A.Notes, S.SolutionName, A.SourceControl, A.SupportEndDate,
         G.GroupName, T.CPUArchitecture, A.CreatedBy, A.CreatedDateTime, A.UpdatedBy, A.UpdatedDate
    FROM Application A LEFT JOIN Solution S ON S.Id = A.SolutionId LEFT JOIN ApplicationGroup G ON G.Id = A.ApplicationGroupId
         LEFT JOIN CPUType T ON T.Id = A.CPUArchitectureId
   WHERE A.Id = Id;
  -- 1 contacts
  SELECT C.Id, C.ContactName, C.EmailAddress, C.ExternalContractor, C.LeftCompany, C.IsUser, P.PrimaryContact
    FROM ApplicationProductSpecialist P JOIN Contact C ON C.Id = P.ProductSpecialistId WHERE P.ApplicationId = Id ORDER BY P.PrimaryContact DESC, C.ContactName;
  -- 2 servers
  SELECT S.Id, S.CanUseDNS, S.InstanceTypeId, S.InstanceTypeId AS InstanceType, Utilities.AsBool(S.LoadBalancedById IS NOT NULL) AS LoadBalanced,
         S.ServerName, S.Notes, S.PrimaryServer AS IsPrimaryServer, Utilities.AsBool(S.ServerlessProviderId IS NOT NULL) AS Serverless,
         Utilities.AsBool(S.VirtualizationSoftwareId IS NOT NULL) AS VirtualServer, CP.ProviderName AS CloudProvider, O.OperatingSystem, S.ServerRoleId AS Role
    FROM ApplicationServer X JOIN Server S ON S.Id = X.ServerId LEFT JOIN CloudProvider CP ON CP.Id = S.CloudProviderId
         LEFT JOIN OperatingSystem O ON O.Id = S.OperatingSystemId
   WHERE X.ApplicationId = Id ORDER BY S.ServerName;
  -- 3 applications that depend on this one, 4 applications this one depends on
  SELECT A.Id, A.ApplicationName FROM ApplicationDependency D JOIN Application A ON A.Id = D.ApplicationId WHERE D.DependsOnApplicationId = Id ORDER BY A.ApplicationName;
  SELECT A.Id, A.ApplicationName FROM ApplicationDependency D JOIN Application A ON A.Id = D.DependsOnApplicationId WHERE D.ApplicationId = Id ORDER BY A.ApplicationName;
  -- 5 .NET frameworks
  SELECT F.* FROM ApplicationReferenceValue V JOIN DotNetFrameworkValues F ON F.Id = V.ValueId WHERE V.ApplicationId = Id AND V.ReferenceTableId = 4 ORDER BY F.DotNetVersion;
  -- 6 the instances holding the application's databases, 7 those databases
  SELECT DISTINCT I.ServerId, S.InstanceTypeId, I.Id, S.InstanceTypeId AS InstanceType, I.InstanceName AS Name
    FROM ApplicationDatabase X JOIN CatalogueDatabase D ON D.Id = X.DatabaseId JOIN DatabaseServerInstance I ON I.Id = D.DatabaseServerInstanceId
         JOIN Server S ON S.Id = I.ServerId
   WHERE X.ApplicationId = Id;
  SELECT D.DatabaseServerInstanceId, D.InstanceTypeId, D.Id, D.InstanceTypeId AS InstanceType, D.DatabaseName AS Name
    FROM ApplicationDatabase X JOIN CatalogueDatabase D ON D.Id = X.DatabaseId WHERE X.ApplicationId = Id ORDER BY D.DatabaseName;
  -- 8 the application's sites with every node beneath them
  WITH RECURSIVE Tree AS (
    SELECT W.Id, W.ParentSiteId, W.ApplicationOrVirtualFolder FROM ApplicationWebSite X JOIN WebSite W ON W.Id = X.WebSiteId WHERE X.ApplicationId = Id
    UNION SELECT W.Id, W.ParentSiteId, W.ApplicationOrVirtualFolder FROM WebSite W JOIN Tree T ON W.ParentSiteId = T.Id)
  SELECT W.Id, W.ApplicationOrVirtualFolder, W.ParentSiteId, W.InstanceTypeId AS InstanceType, W.SiteName AS Name, W.PathForFiles
    FROM Tree T JOIN WebSite W ON W.Id = T.Id ORDER BY W.SiteName;
  -- 9 third-party dependencies, 10 languages
  SELECT D.Id, D.DependencyName, D.Notes, D.Version FROM ApplicationReferenceValue V JOIN ThirdPartyDependency D ON D.Id = V.ValueId
   WHERE V.ApplicationId = Id AND V.ReferenceTableId = 11 ORDER BY D.DependencyName;
  SELECT L.Id, L.Name, L.Notes, L.Version FROM ApplicationReferenceValue V JOIN Language L ON L.Id = V.ValueId
   WHERE V.ApplicationId = Id AND V.ReferenceTableId = 12 ORDER BY L.Name;
END //

CREATE PROCEDURE Utilities.CheckForApplicationDependencies(Id INT)
BEGIN
  SELECT Utilities.AsBool(EXISTS (SELECT 1 FROM ApplicationCatalogue.ApplicationDependency D WHERE D.DependsOnApplicationId = Id)) AS HasDependcies;
END //

-- Every contact, marked where it is one of application Id's contacts
CREATE PROCEDURE RetrieveProductSpecialistsForApplication(Id INT)
BEGIN
  SELECT C.Id, Utilities.AsBool(P.ApplicationId IS NOT NULL) AS Associated, C.ContactName, C.ExternalContractor, C.IsUser, C.LeftCompany,
         Utilities.AsBool(COALESCE(P.PrimaryContact, FALSE)) AS PrimaryContact
    FROM Contact C LEFT JOIN ApplicationProductSpecialist P ON P.ProductSpecialistId = C.Id AND P.ApplicationId = Id
   ORDER BY C.ContactName;
END //

CREATE PROCEDURE RetrieveApplicationExportList()
BEGIN
  SELECT A.Id, A.ApplicationName FROM Application A ORDER BY A.ApplicationName;
END //

CREATE PROCEDURE Applications.DotNetFrameworks(Id INT)
BEGIN
  SELECT V.ValueId AS ItemId FROM ApplicationCatalogue.ApplicationReferenceValue V WHERE V.ApplicationId = Id AND V.ReferenceTableId = 4 ORDER BY V.ValueId;
END //

CREATE PROCEDURE Applications.ForDatabase(Id INT)
BEGIN
  SELECT A.Id, A.ApplicationName FROM ApplicationCatalogue.ApplicationDatabase X JOIN ApplicationCatalogue.Application A ON A.Id = X.ApplicationId
   WHERE X.DatabaseId = Id ORDER BY A.ApplicationName;
END //

-- Solutions
CREATE PROCEDURE CreateSolution(SolutionName VARCHAR(200), SourceControl VARCHAR(500), Notes TEXT)
BEGIN
  INSERT INTO Solution (SolutionName, SourceControl, Notes) VALUES (SolutionName, SourceControl, Notes);
END //

CREATE PROCEDURE UpdateSolution(Id INT, SolutionName VARCHAR(200), SourceControl VARCHAR(500), Notes TEXT)
BEGIN
  UPDATE Solution S SET S.SolutionName = SolutionName, S.SourceControl = SourceControl, S.Notes = Notes WHERE S.Id = Id;
END //

CREATE PROCEDURE DeleteSolution(Id INT)
BEGIN
  IF EXISTS (SELECT 1 FROM Application A WHERE A.SolutionId = Id) THEN
    CALL Utilities.DeleteResult(1);
  ELSE
    DELETE FROM Solution WHERE Solution.Id = Id;
    CALL Utilities.DeleteResult(IF(ROW_COUNT() = 0, 404, 0));
  END IF;
END //

CREATE PROCEDURE RetrieveAllSolutions(Id INT)
BEGIN
  SELECT S.Id, Utilities.AsBool(COUNT(A.Id)) AS HasDependentApplications, S.SolutionName, COALESCE(S.SourceControl, '') AS SourceControl, Utilities.AsInt(COUNT(A.Id)) AS UsageCount
    FROM Solution S LEFT JOIN Application A ON A.SolutionId = S.Id
   WHERE Id IS NULL OR S.Id = Id GROUP BY S.Id, S.SolutionName, S.SourceControl ORDER BY S.SolutionName;
END //

-- The solution, its applications, the applications outside it that depend on them, and those they depend on
CREATE PROCEDURE RetrieveSolution(Id INT)
BEGIN
  SELECT S.Id, S.SourceControl, S.SolutionName, S.Notes FROM Solution S WHERE S.Id = Id;
  SELECT A.Id, A.ApplicationName FROM Application A WHERE A.SolutionId = Id ORDER BY A.ApplicationName;
  SELECT DISTINCT A.Id, A.ApplicationName FROM ApplicationDependency D JOIN Application Mine ON Mine.Id = D.DependsOnApplicationId
         JOIN Application A ON A.Id = D.ApplicationId
   WHERE Mine.SolutionId = Id AND NOT (A.SolutionId <=> Id) ORDER BY A.ApplicationName;
  SELECT DISTINCT A.Id, A.ApplicationName FROM ApplicationDependency D JOIN Application Mine ON Mine.Id = D.ApplicationId
         JOIN Application A ON A.Id = D.DependsOnApplicationId
   WHERE Mine.SolutionId = Id AND NOT (A.SolutionId <=> Id) ORDER BY A.ApplicationName;
END //

CREATE PROCEDURE RetrieveSolutionForEdit(Id INT)
BEGIN
  CALL RetrieveSolution(Id);
END //

DELIMITER ;
