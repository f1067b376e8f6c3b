-- Stand-in for the garden's Iris server database (its engine is not named in the code): the server tables
-- and views that IrisMobileSync's data layer reads and writes, as SQLite, with a small seed.
-- Create: sqlite3 IrisServer.db3 < stubs/ServerDatabase/IrisServer.sql
-- Passwords are stored as the handheld checks them: base64(SHA1(UTF-8(password + user initials))).
-- Partial dates (item status, determination, image, task and inspection dates) are yyyyMMdd text, as the handheld keeps them.

PRAGMA foreign_keys = ON;

-- database version and settings
CREATE TABLE SysConfig (SysKey VARCHAR(30) PRIMARY KEY, SysValue VARCHAR(255));
CREATE TABLE DbUpgrade (Version VARCHAR(20) PRIMARY KEY, Applied BOOLEAN NOT NULL DEFAULT 0, AppliedDate DATETIME);

-- gardens' collections, users, roles and rights
CREATE TABLE CollMap (CollMapID INTEGER PRIMARY KEY, MapType INTEGER, CenterX DOUBLE, CenterY DOUBLE,
  CenterLatDD DOUBLE, CenterLongDD DOUBLE, DefaultZoom INTEGER, MarkerTypeItem INTEGER, MarkerTypeLoc INTEGER,
  GeoDatum INTEGER, CoordFormat INTEGER, CoordPrefix VARCHAR(10), UseAzimDist INTEGER,
  ModInit VARCHAR(10), ModDate DATETIME);
CREATE TABLE Collection (CollID INTEGER PRIMARY KEY, CollCode VARCHAR(10) NOT NULL, CollName VARCHAR(60) NOT NULL,
  AccNoType INTEGER, AccNoFormat VARCHAR(30), CollMapID INTEGER REFERENCES CollMap(CollMapID), MeasureUnit INTEGER,
  ModInit VARCHAR(10), ModDate DATETIME);
CREATE TABLE Personnel (PersInit VARCHAR(10) PRIMARY KEY, FullName VARCHAR(60) NOT NULL, Password VARCHAR(60),
  LoginName VARCHAR(60), AccLevelMax INTEGER NOT NULL DEFAULT 0, Active BOOLEAN NOT NULL DEFAULT 1,
  LastLogon DATETIME, LogonErrors INTEGER NOT NULL DEFAULT 0);
CREATE TABLE Role (RoleID INTEGER PRIMARY KEY, RoleName VARCHAR(60) NOT NULL, SysUnitID INTEGER NOT NULL DEFAULT 1);
CREATE TABLE RoleAuth (RoleAuthID INTEGER PRIMARY KEY, RoleID INTEGER NOT NULL REFERENCES Role(RoleID),
  Class VARCHAR(100) NOT NULL, AccLevel INTEGER NOT NULL);
CREATE TABLE UserRole (UserRoleID INTEGER PRIMARY KEY, PersInit VARCHAR(10) NOT NULL REFERENCES Personnel(PersInit),
  RoleID INTEGER NOT NULL REFERENCES Role(RoleID), CollID INTEGER NOT NULL REFERENCES Collection(CollID),
  ValidFrom DATETIME, ValidTo DATETIME);
CREATE VIEW UserRole01 AS
  SELECT ur.UserRoleID, ra.RoleAuthID, ur.PersInit, ur.RoleID, ur.ValidFrom, ur.ValidTo, ra.AccLevel, ra.Class,
         ur.CollID, r.SysUnitID
  FROM UserRole ur JOIN Role r ON r.RoleID = ur.RoleID JOIN RoleAuth ra ON ra.RoleID = ur.RoleID;
CREATE VIEW UserRole02View AS
  SELECT DISTINCT ur.PersInit, ur.CollID, c.CollCode, c.CollName
  FROM UserRole ur JOIN Collection c ON c.CollID = ur.CollID
  WHERE (ur.ValidFrom IS NULL OR ur.ValidFrom <= CURRENT_TIMESTAMP) AND (ur.ValidTo IS NULL OR ur.ValidTo >= CURRENT_TIMESTAMP);
CREATE VIEW UserAuthPda AS
  SELECT DISTINCT p.PersInit, p.FullName, p.Password, p.AccLevelMax, ur.CollID
  FROM Personnel p JOIN UserRole ur ON ur.PersInit = p.PersInit WHERE p.Active = 1;

-- code lists
CREATE TABLE CodeList (CodeID INTEGER PRIMARY KEY, CodeListTypeID INTEGER NOT NULL, CodeValue VARCHAR(20),
  CodeName VARCHAR(60), SortSeq INTEGER);
CREATE TABLE ItemStatus (StatusID INTEGER PRIMARY KEY, StatusText VARCHAR(60), StatusType INTEGER, SortSeq INTEGER,
  StatusCode VARCHAR(10), StatusContext INTEGER, ItemTypeID INTEGER NOT NULL);
CREATE TABLE LabelType (LabelTypeID INTEGER PRIMARY KEY, LabelName VARCHAR(60), LabelDescr VARCHAR(255),
  LabelUsage INTEGER, ItemTypeID INTEGER NOT NULL, Active BOOLEAN NOT NULL DEFAULT 1);
CREATE TABLE MapProvider (DbID INTEGER PRIMARY KEY, Guid VARCHAR(40), ProviderType INTEGER, ProviderName VARCHAR(60),
  Active BOOLEAN, ServiceUrl VARCHAR(255), Layer VARCHAR(100), Zoom INTEGER, Bounds VARCHAR(100), TileFormat VARCHAR(20),
  Wkt TEXT, Comment VARCHAR(255), SortSeq INTEGER, ModInit VARCHAR(10), ModDate DATETIME, BaseDbID INTEGER);

-- taxonomy: TaxGroup RankID 2 = family, 1 = genus
CREATE TABLE TaxGroup (GroupID INTEGER PRIMARY KEY, GroupName VARCHAR(60) NOT NULL, GroupIDParent INTEGER REFERENCES TaxGroup(GroupID),
  RankID INTEGER NOT NULL);
CREATE TABLE Taxon (TaxonID INTEGER PRIMARY KEY, TaxonName VARCHAR(120) NOT NULL, GroupID INTEGER NOT NULL REFERENCES TaxGroup(GroupID));
CREATE VIEW TaxGroupPda AS SELECT GroupID, GroupName, GroupIDParent, RankID FROM TaxGroup;
CREATE VIEW TaxonNamePda AS
  SELECT t.TaxonID, t.TaxonName, t.GroupID, g.GroupIDParent FROM Taxon t JOIN TaxGroup g ON g.GroupID = t.GroupID;

-- places
CREATE TABLE Place (PlaceID INTEGER PRIMARY KEY, PlaceIDParent INTEGER REFERENCES Place(PlaceID), PlaceCode VARCHAR(20) NOT NULL,
  PlaceName VARCHAR(60), PlaceCodeTree VARCHAR(120), MapCoordX DOUBLE, MapCoordY DOUBLE, CoordLatDD DOUBLE, CoordLongDD DOUBLE,
  PlaceKindType INTEGER NOT NULL DEFAULT 0, ItemTypeID INTEGER NOT NULL DEFAULT 1, CollID INTEGER NOT NULL REFERENCES Collection(CollID),
  Active BOOLEAN NOT NULL DEFAULT 1);
CREATE VIEW CollLocation02 AS SELECT * FROM Place;

-- accessions (collection objects), their items (plants) and images
CREATE TABLE CollObject (ObjectID INTEGER PRIMARY KEY, CollID INTEGER NOT NULL REFERENCES Collection(CollID),
  TaxonID INTEGER REFERENCES Taxon(TaxonID), AccTypeID INTEGER, AccYear INTEGER, AccNo INTEGER, AccNoFull VARCHAR(30),
  DetTypeID INTEGER, DetLevelID INTEGER, DetPerson VARCHAR(60), DetComment VARCHAR(255), DetDate VARCHAR(8),
  ProvenanceID INTEGER, PropHistID INTEGER, SpecCount INTEGER, MatTypeID INTEGER, SexTypeID INTEGER, Comment VARCHAR(255),
  RegInit VARCHAR(10), RegDate DATETIME, ModDate DATETIME, ModInit VARCHAR(10));
CREATE TABLE CollItem (ItemID INTEGER PRIMARY KEY, ObjectID INTEGER NOT NULL REFERENCES CollObject(ObjectID),
  ItemIDMain INTEGER, ItemAccNoFull VARCHAR(40), IsCurrent BOOLEAN NOT NULL DEFAULT 1, ItemNo INTEGER,
  PlaceID INTEGER REFERENCES Place(PlaceID), PlaceRef VARCHAR(30), PlaceSubRef VARCHAR(30),
  StatusID INTEGER REFERENCES ItemStatus(StatusID), StatusDate VARCHAR(8), StatusPerson VARCHAR(10), SpecimenCount INTEGER,
  LabelTypeID INTEGER, LabelCount INTEGER, LabelStatusID INTEGER, LabelTypeID2 INTEGER, LabelCount2 INTEGER, LabelStatusID2 INTEGER,
  MapCoordX DOUBLE, MapCoordY DOUBLE, CoordLatDD DOUBLE, CoordLongDD DOUBLE, Altitude DOUBLE, CoordPrecision INTEGER,
  Comment VARCHAR(255), ItemTypeID INTEGER NOT NULL DEFAULT 1, Height DOUBLE, Trunks INTEGER, StemDiam DOUBLE, StemGirth DOUBLE,
  CrownN DOUBLE, CrownS DOUBLE, CrownE DOUBLE, CrownW DOUBLE, Condition INTEGER,
  PropEnvironment VARCHAR(60), PropTreatment VARCHAR(60), PropMedium VARCHAR(60), PropContainer VARCHAR(60),
  PropDuration VARCHAR(60), PropMaterial VARCHAR(60), PropQuantity INTEGER, PropFailure VARCHAR(60), PropComment VARCHAR(255),
  StorageNo VARCHAR(30), RegInit VARCHAR(10), RegDate DATETIME, ModDate DATETIME, ModInit VARCHAR(10));
-- the server makes an item its own main item when it is given none
CREATE TRIGGER CollItemMain AFTER INSERT ON CollItem WHEN NEW.ItemIDMain IS NULL
  BEGIN UPDATE CollItem SET ItemIDMain = NEW.ItemID WHERE ItemID = NEW.ItemID; END;
CREATE TABLE Image (ImageID INTEGER PRIMARY KEY, TaxonID INTEGER, ObjectID INTEGER REFERENCES CollObject(ObjectID),
  ItemID INTEGER REFERENCES CollItem(ItemID), ImageType VARCHAR(10), ImageFull BLOB, ImageThumb BLOB, ImageSizeByte INTEGER,
  ImageDate VARCHAR(8), StatusType INTEGER, Comment VARCHAR(255), Origin VARCHAR(60), Provider VARCHAR(60),
  ModDate DATETIME, ModInit VARCHAR(10));
CREATE VIEW CollObjectPdaView AS
  SELECT o.*, t.TaxonName, g.GroupID, g.GroupIDParent
  FROM CollObject o LEFT JOIN Taxon t ON t.TaxonID = o.TaxonID LEFT JOIN TaxGroup g ON g.GroupID = t.GroupID;
CREATE VIEW CollItemPdaView AS
  SELECT i.*, o.CollID, o.TaxonID, o.AccYear, o.AccNo, t.TaxonName, g.GroupID, g.GroupIDParent
  FROM CollItem i JOIN CollObject o ON o.ObjectID = i.ObjectID
  LEFT JOIN Taxon t ON t.TaxonID = o.TaxonID LEFT JOIN TaxGroup g ON g.GroupID = t.GroupID;
CREATE VIEW ImagePdaView AS
  SELECT m.*, o.CollID, i.ItemTypeID
  FROM Image m JOIN CollObject o ON o.ObjectID = m.ObjectID LEFT JOIN CollItem i ON i.ItemID = m.ItemID;

-- tasks (collection events) with entries, and inspections; EventStatus 1 = open, 0 = completed
CREATE TABLE CollEvent (EventID INTEGER PRIMARY KEY, CollID INTEGER NOT NULL REFERENCES Collection(CollID),
  EventKind INTEGER, EventNo INTEGER, EventName VARCHAR(60), EventTypeID INTEGER, EventStatus INTEGER, EventStatusDate VARCHAR(8),
  EventEntryKind INTEGER, Descr VARCHAR(255), Priority INTEGER, OwnerInit VARCHAR(10), ExpCost DOUBLE, ActCost DOUBLE,
  StartDate VARCHAR(8), EndDate VARCHAR(8), Comment VARCHAR(255), RegInit VARCHAR(10), RegDate DATETIME, ModDate DATETIME, ModInit VARCHAR(10));
CREATE TABLE CollEventEntry (EventEntryID INTEGER PRIMARY KEY, EventID INTEGER NOT NULL REFERENCES CollEvent(EventID),
  EntryKind INTEGER, EntryName VARCHAR(60), ObjectID INTEGER, ItemID INTEGER, TaxonID INTEGER, PlaceID INTEGER,
  EntryStatus INTEGER, EntryStatusDate VARCHAR(8), EntryInfo1 VARCHAR(255), EntryInfo2 VARCHAR(255), Comment VARCHAR(255),
  RegInit VARCHAR(10), RegDate DATETIME, ModDate DATETIME, ModInit VARCHAR(10));
CREATE TABLE CollInsp (InspID INTEGER PRIMARY KEY, EventID INTEGER NOT NULL REFERENCES CollEvent(EventID),
  EntryKind INTEGER, EntryName VARCHAR(60), ObjectID INTEGER, ItemID INTEGER, EntryStatus INTEGER, EntryStatusDate VARCHAR(8),
  EntryInfo1 VARCHAR(255), EntryInfo2 VARCHAR(255), InspDate VARCHAR(8), OverallCondID INTEGER, OverallValueID INTEGER,
  AgeClassID INTEGER, LifeTimeID INTEGER, PhysCond INTEGER, StructCond INTEGER, WorkTypeIDs VARCHAR(60), WorkPriority INTEGER,
  SafetyRisk INTEGER, Management VARCHAR(255), RootDamage INTEGER, StemDamage INTEGER, BranchDamage INTEGER, DecayDamage INTEGER,
  DiseaseDamage INTEGER, PestDamage INTEGER, Height DOUBLE, Trunks INTEGER, StemDiam DOUBLE, StemGirth DOUBLE,
  CrownN DOUBLE, CrownS DOUBLE, CrownE DOUBLE, CrownW DOUBLE, Comment VARCHAR(255),
  RegInit VARCHAR(10), RegDate DATETIME, ModDate DATETIME, ModInit VARCHAR(10));
CREATE VIEW CollEventEntryPdaView AS
  SELECT e.*, v.CollID, v.EventStatus FROM CollEventEntry e JOIN CollEvent v ON v.EventID = e.EventID;
CREATE VIEW CollInspPdaView AS
  SELECT n.*, v.CollID, v.EventStatus FROM CollInsp n JOIN CollEvent v ON v.EventID = n.EventID;

-- inbox: one ExJob per upload from a handheld, the uploaded rows in Ex* tables (ExUpdKind 1 insert, 2 update, 3 delete)
CREATE TABLE ExJob (ExJobID INTEGER PRIMARY KEY, CollID INTEGER NOT NULL REFERENCES Collection(CollID),
  PersInit VARCHAR(10), JobStatus INTEGER NOT NULL DEFAULT 0, RecordCount INTEGER, RegDate DATETIME, CommitDate DATETIME);
CREATE TABLE ExCollObject (ExID INTEGER PRIMARY KEY, ExJobID INTEGER NOT NULL REFERENCES ExJob(ExJobID),
  ObjectID INTEGER, TaxonID INTEGER, AccTypeID INTEGER, AccYear INTEGER, AccNo INTEGER, DetTypeID INTEGER, DetLevelID INTEGER,
  DetPerson VARCHAR(60), DetComment VARCHAR(255), ProvenanceID INTEGER, PropHistID INTEGER, SpecCount INTEGER, MatTypeID INTEGER,
  SexTypeID INTEGER, Comment VARCHAR(255), ExUpdKind INTEGER, RegInit VARCHAR(10), RegDate DATETIME, DetDate VARCHAR(8),
  ModDate DATETIME, ModInit VARCHAR(10));
CREATE TABLE ExCollItem (ExID INTEGER PRIMARY KEY, ExJobID INTEGER NOT NULL REFERENCES ExJob(ExJobID),
  ItemID INTEGER, ObjectID INTEGER, RegInit VARCHAR(10), RegDate DATETIME, ItemNo INTEGER, PlaceID INTEGER, PlaceRef VARCHAR(30),
  PlaceSubRef VARCHAR(30), StatusID INTEGER, StatusDate VARCHAR(8), StatusPerson VARCHAR(10), SpecimenCount INTEGER,
  LabelTypeID INTEGER, LabelCount INTEGER, LabelStatusID INTEGER, LabelTypeID2 INTEGER, LabelCount2 INTEGER, LabelStatusID2 INTEGER,
  MapCoordX DOUBLE, MapCoordY DOUBLE, Altitude DOUBLE, CoordPrecision INTEGER, Comment VARCHAR(255), ItemTypeID INTEGER,
  Height DOUBLE, Trunks INTEGER, StemDiam DOUBLE, StemGirth DOUBLE, CrownN DOUBLE, CrownS DOUBLE, CrownE DOUBLE, CrownW DOUBLE,
  Condition INTEGER, PropEnvironment VARCHAR(60), PropTreatment VARCHAR(60), PropMedium VARCHAR(60), PropContainer VARCHAR(60),
  PropDuration VARCHAR(60), PropMaterial VARCHAR(60), PropQuantity INTEGER, PropFailure VARCHAR(60), PropComment VARCHAR(255),
  StorageNo VARCHAR(30), ExUpdKind INTEGER, ModDate DATETIME, ModInit VARCHAR(10));
CREATE TABLE ExImage (ExID INTEGER PRIMARY KEY, ExJobID INTEGER NOT NULL REFERENCES ExJob(ExJobID),
  ImageID INTEGER, TaxonID INTEGER, ObjectID INTEGER, ItemID INTEGER, ImageType VARCHAR(10), ImageFull BLOB, ImageThumb BLOB,
  ImageSizeByte INTEGER, ImageDate VARCHAR(8), StatusType INTEGER, Comment VARCHAR(255), Origin VARCHAR(60), Provider VARCHAR(60),
  ExUpdKind INTEGER, ModDate DATETIME, ModInit VARCHAR(10));
CREATE TABLE ExCollEvent (ExID INTEGER PRIMARY KEY, ExJobID INTEGER NOT NULL REFERENCES ExJob(ExJobID),
  EventID INTEGER, EventKind INTEGER, EventNo INTEGER, EventName VARCHAR(60), EventTypeID INTEGER, EventStatus INTEGER,
  EventStatusDate VARCHAR(8), EventEntryKind INTEGER, Descr VARCHAR(255), Priority INTEGER, OwnerInit VARCHAR(10), ExpCost DOUBLE,
  ActCost DOUBLE, StartDate VARCHAR(8), EndDate VARCHAR(8), Comment VARCHAR(255), ExUpdKind INTEGER, RegInit VARCHAR(10),
  RegDate DATETIME, ModDate DATETIME, ModInit VARCHAR(10));
CREATE TABLE ExCollEventEntry (ExID INTEGER PRIMARY KEY, ExJobID INTEGER NOT NULL REFERENCES ExJob(ExJobID),
  EventEntryID INTEGER, EventID INTEGER, EntryKind INTEGER, EntryName VARCHAR(60), ObjectID INTEGER, ItemID INTEGER,
  TaxonID INTEGER, PlaceID INTEGER, EntryStatus INTEGER, EntryStatusDate VARCHAR(8), EntryInfo1 VARCHAR(255), EntryInfo2 VARCHAR(255),
  Comment VARCHAR(255), ExUpdKind INTEGER, RegInit VARCHAR(10), RegDate DATETIME, ModDate DATETIME, ModInit VARCHAR(10));
CREATE TABLE ExCollInsp (ExID INTEGER PRIMARY KEY, ExJobID INTEGER NOT NULL REFERENCES ExJob(ExJobID),
  InspID INTEGER, EventID INTEGER, EntryKind INTEGER, EntryName VARCHAR(60), ObjectID INTEGER, ItemID INTEGER, EntryStatus INTEGER,
  EntryStatusDate VARCHAR(8), EntryInfo1 VARCHAR(255), EntryInfo2 VARCHAR(255), InspDate VARCHAR(8), OverallCondID INTEGER,
  OverallValueID INTEGER, AgeClassID INTEGER, LifeTimeID INTEGER, PhysCond INTEGER, StructCond INTEGER, WorkTypeIDs VARCHAR(60),
  WorkPriority INTEGER, SafetyRisk INTEGER, Management VARCHAR(255), RootDamage INTEGER, StemDamage INTEGER, BranchDamage INTEGER,
  DecayDamage INTEGER, DiseaseDamage INTEGER, PestDamage INTEGER, Height DOUBLE, Trunks INTEGER, StemDiam DOUBLE, StemGirth DOUBLE,
  CrownN DOUBLE, CrownS DOUBLE, CrownE DOUBLE, CrownW DOUBLE, Comment VARCHAR(255), ExUpdKind INTEGER,
  RegInit VARCHAR(10), RegDate DATETIME, ModDate DATETIME, ModInit VARCHAR(10));

-- seed: the garden "Hortus Evrinor" with two collections
INSERT INTO SysConfig VALUES ('DBVER', '3.0.120'), ('GARDEN', 'Hortus Evrinor'), ('LDAPCONFIG', '');
INSERT INTO DbUpgrade VALUES ('3.0.120', 1, '2026-01-05 09:00:00');
INSERT INTO CollMap VALUES (1, 1, 0, 0, 59.8586, 17.6389, 16, 1, 2, 1, 1, '', 0, 'ADM', '2026-01-05 09:00:00');
INSERT INTO Collection VALUES (1, 'LIV', 'Living collection', 1, '[{accyear}-{accno:0000}]*{itemno}', 1, 1, 'ADM', '2026-01-05 09:00:00'),
  (2, 'HERB', 'Herbarium', 1, '[{accyear}-{accno:0000}]*{itemno}', NULL, 1, 'ADM', '2026-01-05 09:00:00');
INSERT INTO Personnel VALUES ('ADM', 'Ada Admin', 'P3ckrf+K50uVIcXBvS5L+l1xXBE=', 'ada', 15, 1, NULL, 0),
  ('GAR', 'Gus Gardener', 'zkzK4cPyEiMB8uU6gzWuW2dZeUw=', 'gus', 3, 1, NULL, 0),
  ('VIS', 'Vera Visitor', 'nRse7RvTNzEizpAITWkI01vGrGY=', NULL, 1, 1, NULL, 0);
INSERT INTO Role VALUES (1, 'Administrator', 1), (2, 'Gardener', 1), (3, 'Visitor', 1);
INSERT INTO RoleAuth VALUES (1, 1, 'WinApp.Forms.CollForm', 15), (2, 2, 'WinApp.Forms.CollForm', 3),
  (3, 3, 'WinApp.Forms.CollForm', 1);
INSERT INTO UserRole VALUES (1, 'ADM', 1, 1, NULL, NULL), (2, 'ADM', 1, 2, NULL, NULL), (3, 'GAR', 2, 1, NULL, NULL),
  (4, 'VIS', 3, 2, NULL, NULL);
INSERT INTO CodeList VALUES (1, 1, 'G', 'Garden origin', 1), (2, 1, 'W', 'Wild origin', 2), (3, 2, 'S', 'Seed', 1),
  (4, 2, 'P', 'Plant', 2);
INSERT INTO ItemStatus VALUES (1, 'Alive', 1, 1, 'A', 0, 1), (2, 'Dead', 0, 2, 'D', 0, 1), (3, 'Stored', 1, 1, 'S', 0, 2);
INSERT INTO LabelType VALUES (1, 'Small label', 'Plastic label 8 x 3 cm', 1, 1, 1), (2, 'Tree label', 'Metal label', 1, 1, 1);
INSERT INTO MapProvider VALUES (32, '0c1e5a9e-7a7f-4b36-9d7b-1c1f2f3a4b5c', 1, 'OpenStreetMap', 1, NULL, NULL, 18, NULL, 'png',
  NULL, NULL, 1, 'ADM', '2026-01-05 09:00:00', NULL);
INSERT INTO TaxGroup VALUES (1, 'Rosaceae', NULL, 2), (2, 'Pinaceae', NULL, 2), (11, 'Rosa', 1, 1), (12, 'Malus', 1, 1),
  (13, 'Pinus', 2, 1);
INSERT INTO Taxon VALUES (101, 'Rosa canina', 11), (102, 'Malus sylvestris', 12), (103, 'Pinus sylvestris', 13);
INSERT INTO Place VALUES (1, NULL, 'A', 'Arboretum', 'A', 100, 200, 59.8590, 17.6380, 0, 1, 1, 1),
  (2, 1, 'A1', 'Arboretum bed 1', 'A.A1', 110, 210, 59.8591, 17.6381, 1, 1, 1, 1),
  (3, NULL, 'H', 'Herbarium store', 'H', NULL, NULL, NULL, NULL, 0, 2, 2, 1);
INSERT INTO CollObject (ObjectID, CollID, TaxonID, AccTypeID, AccYear, AccNo, AccNoFull, DetTypeID, DetLevelID, SpecCount,
  RegInit, RegDate, ModDate, ModInit) VALUES
  (1001, 1, 101, 1, 2024, 1, '2024-0001', 1, 1, 2, 'GAR', '2024-04-02 10:00:00', '2024-04-02 10:00:00', 'GAR'),
  (1002, 1, 103, 2, 2025, 7, '2025-0007', 1, 2, 1, 'GAR', '2025-05-12 11:00:00', '2025-05-12 11:00:00', 'GAR'),
  (1003, 2, 102, 1, 2025, 8, '2025-0008', 1, 1, 1, 'ADM', '2025-06-01 08:30:00', '2025-06-01 08:30:00', 'ADM');
INSERT INTO CollItem (ItemID, ObjectID, ItemAccNoFull, IsCurrent, ItemNo, PlaceID, StatusID, StatusDate, LabelTypeID, LabelCount,
  MapCoordX, MapCoordY, CoordLatDD, CoordLongDD, ItemTypeID, Height, PropEnvironment, PropMedium, RegInit, RegDate, ModDate, ModInit) VALUES
  (2001, 1001, '2024-0001*1', 1, 1, 2, 1, '20240402', 1, 1, 111, 211, 59.85911, 17.63811, 1, 1.2, 'Sun', 'Loam', 'GAR', '2024-04-02 10:00:00', '2024-04-02 10:00:00', 'GAR'),
  (2002, 1001, '2024-0001*2', 1, 2, 2, 1, '20240402', 1, 1, 112, 212, 59.85912, 17.63812, 1, 0.9, 'Shade', NULL, 'GAR', '2024-04-02 10:00:00', '2024-04-02 10:00:00', 'GAR'),
  (2003, 1002, '2025-0007*1', 1, 1, 1, 1, '20250512', 2, 1, 101, 201, 59.8590, 17.6380, 1, 4.5, 'Sun', NULL, 'GAR', '2025-05-12 11:00:00', '2025-05-12 11:00:00', 'GAR'),
  (2004, 1003, '2025-0008*1', 1, 1, 3, 3, '20250601', NULL, NULL, NULL, NULL, NULL, NULL, 2, NULL, NULL, NULL, 'ADM', '2025-06-01 08:30:00', '2025-06-01 08:30:00', 'ADM');
INSERT INTO Image (ImageID, TaxonID, ObjectID, ItemID, ImageType, ImageFull, ImageThumb, ImageSizeByte, ImageDate, StatusType, ModDate, ModInit) VALUES
  (3001, 101, 1001, 2001, 'png', X'89504E470D0A1A0A0000', X'89504E470D0A1A0A', 10, '20240610', 1, '2024-06-10 12:00:00', 'GAR'),
  (3002, 103, 1002, 2003, 'png', X'89504E470D0A1A0A0001', X'89504E470D0A1A0B', 10, '20250701', 1, '2025-07-01 12:00:00', 'GAR');
INSERT INTO CollEvent (EventID, CollID, EventKind, EventNo, EventName, EventTypeID, EventStatus, EventStatusDate, EventEntryKind, Priority, OwnerInit,
  StartDate, RegInit, RegDate, ModDate, ModInit) VALUES
  (4001, 1, 1, 1, 'Prune the roses', 1, 1, '20260201', 1, 2, 'GAR', '20260201', 'ADM', '2026-02-01 08:00:00', '2026-02-01 08:00:00', 'ADM'),
  (4002, 1, 4, 2, 'Tree inspection 2026', 2, 1, '20260301', 2, 1, 'GAR', '20260301', 'ADM', '2026-03-01 08:00:00', '2026-03-01 08:00:00', 'ADM'),
  (4003, 1, 1, 3, 'Mulch the beds', 1, 0, '20251101', 1, 3, 'GAR', '20251001', 'ADM', '2025-10-01 08:00:00', '2025-11-01 08:00:00', 'GAR');
INSERT INTO CollEventEntry (EventEntryID, EventID, EntryKind, EntryName, ObjectID, ItemID, TaxonID, PlaceID, EntryStatus, RegInit, RegDate, ModDate, ModInit) VALUES
  (5001, 4001, 1, 'Rosa canina 2024-0001*1', 1001, 2001, 101, 2, 0, 'ADM', '2026-02-01 08:00:00', '2026-02-01 08:00:00', 'ADM');
INSERT INTO CollInsp (InspID, EventID, EntryKind, EntryName, ObjectID, ItemID, EntryStatus, InspDate, OverallCondID, Height, Trunks, StemDiam,
  RegInit, RegDate, ModDate, ModInit) VALUES
  (6001, 4002, 2, 'Pinus sylvestris 2025-0007*1', 1002, 2003, 0, '20260302', 2, 4.6, 1, 0.12, 'GAR', '2026-03-02 09:00:00', '2026-03-02 09:00:00', 'GAR');
