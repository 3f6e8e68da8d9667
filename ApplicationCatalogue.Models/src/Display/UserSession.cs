/*
 * Session holder with a Guid id that converts implicitly from a nullable Guid.
 */
using ApplicationCatalogue.Models.Interfaces;
using System;

namespace ApplicationCatalogue.Models.Display;

public class UserSession: IUserSession {
    public Guid SessionId { get; set; }
    public static implicit operator UserSession(Guid? SessionId) {
        if (SessionId.HasValue) return new UserSession {
            SessionId = SessionId.Value
        };
        // A null Guid still yields a session object, with SessionId set to Guid.Empty.
        return new UserSession {
            SessionId = Guid.Empty
        };
    }
}
