-- The tests' own rows, added to a fresh database made from src/App_Data/schema.sql.
INSERT INTO Nodes VALUES (1, 'WTR', 'WTR', 20.64);
INSERT INTO Nodes VALUES (2, 'UPS', '', 0);
INSERT INTO AlarmProfiles VALUES (2, 2, 230, 110, 260, 210, 110);
INSERT INTO AlarmProfiles VALUES (3, 4, 240, 100, 270, 220, 100);
INSERT INTO AlarmProfiles VALUES (4, 5, 250, 90, 280, 230, 90);
-- Profile 2 is shared by devices 10 and 11, profile 3 is device 12's alone, profile 4 (shared by 13
-- and 14) is the one the Delete test removes; 15, 16 and 17 have the default profile 1.
INSERT INTO WSTMDevices VALUES (10, 10, 2), (11, 11, 2), (12, 12, 3), (13, 13, 4), (14, 14, 4),
    (15, 15, 1), (16, 16, 1), (17, 17, 1);
