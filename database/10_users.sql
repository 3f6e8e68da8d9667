-- Users, sessions and utilities. Users are Contact rows with IsUser set.
DELIMITER //

CREATE PROCEDURE UserAdmin.RetrieveUserPassword(Username VARCHAR(100))
BEGIN
  SELECT C.Id, C.Password, C.LockedOut FROM ApplicationCatalogue.Contact C WHERE C.IsUser AND C.Username = Username;
END //

-- Opens a session and returns its SessionId when the user exists, is not locked out and the
-- password matches; otherwise returns no row.
CREATE PROCEDURE UserAdmin.LogUserIn(Username VARCHAR(100), Password VARCHAR(200))
BEGIN
  DECLARE UserId INT DEFAULT NULL;
  DECLARE NewSession CHAR(36) DEFAULT UUID();
  SELECT C.Id INTO UserId FROM ApplicationCatalogue.Contact C
   WHERE C.IsUser AND NOT C.LockedOut AND C.Username = Username AND BINARY C.Password = BINARY Password;
  IF UserId IS NULL THEN
    SELECT NewSession AS SessionId FROM DUAL WHERE FALSE;
  ELSE
    INSERT INTO ApplicationCatalogue.UserSession (SessionId, ContactId, CreatedDateTime, LastUsed) VALUES (NewSession, UserId, NOW(), NOW());
    UPDATE ApplicationCatalogue.Contact C SET C.LastLogin = NOW() WHERE C.Id = UserId;
    SELECT S.SessionId FROM ApplicationCatalogue.UserSession S WHERE S.SessionId = NewSession;
  END IF;
END //

CREATE PROCEDURE UserAdmin.CheckUserSession(SessionId CHAR(36))
BEGIN
  UPDATE ApplicationCatalogue.UserSession S SET S.LastUsed = NOW() WHERE S.SessionId = SessionId AND S.EndedDateTime IS NULL;
  SELECT Utilities.AsBool(COUNT(*)) AS SessionValid
    FROM ApplicationCatalogue.UserSession S JOIN ApplicationCatalogue.Contact C ON C.Id = S.ContactId
   WHERE S.SessionId = SessionId AND S.EndedDateTime IS NULL AND NOT C.LockedOut;
END //

CREATE PROCEDURE UserAdmin.Logout(SessionId CHAR(36))
BEGIN
  UPDATE ApplicationCatalogue.UserSession S SET S.EndedDateTime = NOW() WHERE S.SessionId = SessionId AND S.EndedDateTime IS NULL;
END //

CREATE PROCEDURE Utilities.RetrieveServerName(Id INT)
BEGIN
  SELECT S.ServerName FROM ApplicationCatalogue.Server S WHERE S.Id = Id;
END //

DELIMITER ;
