-- Application contacts and product specialists: two stacks over the one Contact table.
DELIMITER //

CREATE PROCEDURE CreateApplicationContact(ContactName VARCHAR(200), EmailAddress VARCHAR(200), ExternalContractor BOOLEAN, LeftCompany BOOLEAN,
  Password VARCHAR(200), IsUser BOOLEAN, Username VARCHAR(100))
BEGIN
  INSERT INTO Contact (ContactName, EmailAddress, ExternalContractor, LeftCompany, Password, IsUser, Username)
  VALUES (ContactName, EmailAddress, ExternalContractor, LeftCompany, Password, IsUser, NULLIF(Username, ''));
END //

CREATE PROCEDURE UpdateApplicationContact(Id INT, ContactName VARCHAR(200), EmailAddress VARCHAR(200), ExternalContractor BOOLEAN, LeftCompany BOOLEAN,
  Password VARCHAR(200), IsUser BOOLEAN, Username VARCHAR(100))
BEGIN
  UPDATE Contact C SET C.ContactName = ContactName, C.EmailAddress = EmailAddress, C.ExternalContractor = ExternalContractor,
    C.LeftCompany = LeftCompany, C.Password = COALESCE(Password, C.Password), C.IsUser = IsUser, C.Username = NULLIF(Username, '')
  WHERE C.Id = Id;
END //

-- Refused while the contact is a contact of an application
CREATE PROCEDURE DeleteApplicationContact(Id INT)
BEGIN
  IF EXISTS (SELECT 1 FROM ApplicationProductSpecialist P WHERE P.ProductSpecialistId = Id) THEN
    SELECT 1 AS Id, 'Child record exists' AS ErrorCodeText;
  ELSE
    DELETE FROM UserSession WHERE ContactId = Id;
    DELETE FROM Contact WHERE Contact.Id = Id;
    SELECT IF(ROW_COUNT() = 0, 404, 0) AS Id, IF(ROW_COUNT() = 0, 'Record Not Found', 'Success') AS ErrorCodeText;
  END IF;
END //

-- Every contact (or contact Id), then per contact the number of applications it is the primary and a secondary contact of
CREATE PROCEDURE RetrieveAllApplicationContacts(Id INT)
BEGIN
  SELECT C.Id, C.ContactName, C.EmailAddress, C.ExternalContractor, C.LeftCompany, C.IsUser,
         Utilities.AsInt((SELECT COUNT(*) FROM ApplicationProductSpecialist P WHERE P.ProductSpecialistId = C.Id AND P.PrimaryContact)) AS PrimaryContactCount,
         Utilities.AsInt((SELECT COUNT(*) FROM ApplicationProductSpecialist P WHERE P.ProductSpecialistId = C.Id AND NOT P.PrimaryContact)) AS SecondaryContactCount
    FROM Contact C WHERE Id IS NULL OR C.Id = Id ORDER BY C.ContactName;
  SELECT P.ProductSpecialistId AS ApplicationContactId, P.PrimaryContact, Utilities.AsInt(COUNT(*)) AS ApplicationCount
    FROM ApplicationProductSpecialist P WHERE Id IS NULL OR P.ProductSpecialistId = Id GROUP BY P.ProductSpecialistId, P.PrimaryContact;
END //

CREATE PROCEDURE RetrieveApplicationContact(Id INT)
BEGIN
  SELECT C.Id, C.ContactName, C.EmailAddress, C.ExternalContractor, C.LeftCompany, C.IsUser, C.Password, C.Username FROM Contact C WHERE C.Id = Id;
END //

CREATE PROCEDURE CreateProductSpecialist(ContactName VARCHAR(200), EmailAddress VARCHAR(200), ExternalContractor BOOLEAN, LeftCompany BOOLEAN,
  Password VARCHAR(200), IsUser BOOLEAN, Username VARCHAR(100))
BEGIN
  INSERT INTO Contact (ContactName, EmailAddress, ExternalContractor, LeftCompany, Password, IsUser, Username)
  VALUES (ContactName, EmailAddress, ExternalContractor, LeftCompany, Password, IsUser, NULLIF(Username, ''));
END //

CREATE PROCEDURE UpdateProductSpecialist(Id INT, ContactName VARCHAR(200), EmailAddress VARCHAR(200), ExternalContractor BOOLEAN, LeftCompany BOOLEAN,
  Password VARCHAR(200), IsUser BOOLEAN, Username VARCHAR(100))
BEGIN
  UPDATE Contact C SET C.ContactName = ContactName, C.EmailAddress = EmailAddress, C.ExternalContractor = ExternalContractor,
    C.LeftCompany = LeftCompany, C.Password = COALESCE(Password, C.Password), C.IsUser = IsUser, C.Username = NULLIF(Username, '')
  WHERE C.Id = Id;
END //

-- Refused while the contact is a contact of an application
CREATE PROCEDURE DeleteProductSpecialist(Id INT)
BEGIN
  IF EXISTS (SELECT 1 FROM ApplicationProductSpecialist P WHERE P.ProductSpecialistId = Id) THEN
    SELECT 1 AS Id, 'Child record exists' AS ErrorCodeText;
  ELSE
    DELETE FROM UserSession WHERE ContactId = Id;
    DELETE FROM Contact WHERE Contact.Id = Id;
    SELECT IF(ROW_COUNT() = 0, 404, 0) AS Id, IF(ROW_COUNT() = 0, 'Record Not Found', 'Success') AS ErrorCodeText;
  END IF;
END //

-- Every contact (or contact Id), then per contact the number of applications it is the primary and a secondary contact of
CREATE PROCEDURE RetrieveAllProductSpecialists(Id INT)
BEGIN
  SELECT C.Id, C.ContactName, C.EmailAddress, C.ExternalContractor, C.LeftCompany, C.IsUser,
         Utilities.AsInt((SELECT COUNT(*) FROM ApplicationProductSpecialist P WHERE P.ProductSpecialistId = C.Id AND P.PrimaryContact)) AS PrimaryContactCount,
         Utilities.AsInt((SELECT COUNT(*) FROM ApplicationProductSpecialist P WHERE P.ProductSpecialistId = C.Id AND NOT P.PrimaryContact)) AS SecondaryContactCount
    FROM Contact C WHERE Id IS NULL OR C.Id = Id ORDER BY C.ContactName;
  SELECT P.ProductSpecialistId AS ProductSpecialistId, P.PrimaryContact, Utilities.AsInt(COUNT(*)) AS ApplicationCount
    FROM ApplicationProductSpecialist P WHERE Id IS NULL OR P.ProductSpecialistId = Id GROUP BY P.ProductSpecialistId, P.PrimaryContact;
END //

CREATE PROCEDURE RetrieveProductSpecialist(Id INT)
BEGIN
  SELECT C.Id, C.ContactName, C.EmailAddress, C.ExternalContractor, C.LeftCompany, C.IsUser, C.Password, C.Username FROM Contact C WHERE C.Id = Id;
END //

CREATE PROCEDURE ActivateContact(Id INT)
BEGIN
  UPDATE Contact C SET C.LeftCompany = FALSE WHERE C.Id = Id;
END //

CREATE PROCEDURE DeactivateContact(Id INT, SessionId CHAR(36))
BEGIN
  UPDATE Contact C SET C.LeftCompany = TRUE WHERE C.Id = Id;
END //

CREATE PROCEDURE ActivateProductSpecialist(Id INT, SessionId CHAR(36))
BEGIN
  CALL ActivateContact(Id);
END //

CREATE PROCEDURE DeactivateProductSpecialist(Id INT, SessionId CHAR(36))
BEGIN
  CALL DeactivateContact(Id, SessionId);
END //

DELIMITER ;
