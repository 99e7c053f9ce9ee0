-- The table of Mono's SqliteMembershipProvider; pId's type makes the user key come back as a Guid.
CREATE TABLE IF NOT EXISTS Users (pId guid PRIMARY KEY, Username, ApplicationName, Email, Comment, Password, PasswordQuestion,
    PasswordAnswer, IsApproved, LastActivityDate, LastLoginDate, LastPasswordChangedDate, CreationDate, IsLockedOut,
    LastLockedOutDate, FailedPasswordAttemptCount, FailedPasswordAttemptWindowStart, FailedPasswordAnswerAttemptCount,
    FailedPasswordAnswerAttemptWindowStart);
