-- The site's database (SQLite). The start and test commands create App_Data/WGR.db from this file
-- when it is missing.

-- A node: its input type (WGR, WTR or UPS), its device detail (WTR or WFM) and its WTR full scale,
-- which names the WTR type (10.35 10V, 5.16 5V, 20.64 20mA, 4.16 OPT1/2).
CREATE TABLE Nodes (
    NodeID INTEGER PRIMARY KEY,
    InputType TEXT NOT NULL,
    DeviceDetail TEXT NOT NULL DEFAULT '',
    WTRFullScale DECIMAL NOT NULL DEFAULT 0
);

-- A steam trap alarm profile: how many excursions raise an alarm, and the temperature limits.
CREATE TABLE AlarmProfiles (
    AlarmProfileID INTEGER PRIMARY KEY AUTOINCREMENT,
    ExcursionLimit INTEGER NOT NULL,
    InletMinGoodTemp DECIMAL NOT NULL,
    InletMaxOOSTemp DECIMAL NOT NULL,
    OutletMaxLeakingTemp DECIMAL NOT NULL,
    OutletMaxGoodTemp DECIMAL NOT NULL,
    OutletMaxOOSTemp DECIMAL NOT NULL
);

-- Profile 1 is the default, which every device starts with and which is never deleted.
INSERT INTO AlarmProfiles VALUES (1, 3, 220, 120, 250, 200, 120);

-- A WSTM steam trap device on a node, with its alarm profile.
CREATE TABLE WSTMDevices (
    DeviceID INTEGER PRIMARY KEY,
    NodeID INTEGER NOT NULL,
    AlarmProfileID INTEGER NOT NULL DEFAULT 1
);
