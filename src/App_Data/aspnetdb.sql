-- Users table of Mono's SQLite membership provider (App_Data/aspnetdb.sqlite); start.sh adds it when it is missing.
CREATE TABLE IF NOT EXISTS "Users" (
    "pId" GUID NOT NULL PRIMARY KEY,
    "Username" VARCHAR(255) NOT NULL,
    "ApplicationName" VARCHAR(255) NOT NULL,
    "Email" VARCHAR(128),
    "Comment" VARCHAR(128),
    "Password" VARCHAR(255) NOT NULL,
    "PasswordQuestion" VARCHAR(255),
    "PasswordAnswer" VARCHAR(255),
    "IsApproved" BOOLEAN,
    "LastActivityDate" DATETIME,
    "LastLoginDate" DATETIME,
    "LastPasswordChangedDate" DATETIME,
    "CreationDate" DATETIME,
    "IsOnLine" BOOLEAN,
    "IsLockedOut" BOOLEAN,
    "LastLockedOutDate" DATETIME,
    "FailedPasswordAttemptCount" INTEGER,
    "FailedPasswordAttemptWindowStart" DATETIME,
    "FailedPasswordAnswerAttemptCount" INTEGER,
    "FailedPasswordAnswerAttemptWindowStart" DATETIME,
    UNIQUE ("Username", "ApplicationName")
);
