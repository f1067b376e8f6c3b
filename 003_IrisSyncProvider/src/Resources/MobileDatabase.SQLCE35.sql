CREATE TABLE SysConfig_CF (
	SysKey nvarchar(20) NOT NULL PRIMARY KEY,
	SysValue nvarchar(255) NULL
);
INSERT INTO SysConfig_CF (SysKey, SysValue) VALUES ('SYNCVER', '{0}');
INSERT INTO SysConfig_CF (SysKey, SysValue) VALUES ('PDADBVER', '{1}');
INSERT INTO SysConfig_CF (SysKey, SysValue) VALUES ('DBVER', '');

CREATE TABLE Accession_CF (
	AccId int NOT NULL PRIMARY KEY,
	TaxonId int NULL,
	TaxonName nvarchar(255) NULL,
	GenusId int NULL,
	FamilyId int NULL,
	AccIdent nvarchar(30) NULL,
	AccNoFull nvarchar(50) NULL,
	AccYear nvarchar(10) NULL,
	AccNo int NULL,
	AccType int NULL,
	DetType int NULL,
	DetLevel int NULL,
	DetDate nvarchar(8) NULL,
	DetPerson nvarchar(100) NULL,
	DetComment nvarchar(1024) NULL,
	ProvenanceID int NULL,
	PropHistID int NULL,
	SpecCount nvarchar(50) NULL,
	MatTypeID int NULL,
	SexTypeID int NULL,
	Comment nvarchar(1024) NULL,
	UpdateKind smallint NULL,
	RegInit nvarchar(10) NULL,
	RegDate datetime NULL,
	ModInit nvarchar(10) NULL,
	ModDate datetime NULL
);
CREATE UNIQUE INDEX Accession_CF_PK ON Accession_CF (AccId);
CREATE INDEX Accession_CF_I2 ON Accession_CF (AccYear, AccNo);

CREATE TABLE Cultivation_CF (
	CultId int NOT NULL PRIMARY KEY,
	CultIdRef int NULL,
	AccId int NULL,
	AccIdent nvarchar(30) NULL,
	ItemAccNoFull nvarchar(50) NULL,
	TaxonId int NULL,
	GenusId int NULL,
	FamilyId int NULL,
	TaxonName nvarchar(255) NULL,
	CultNo int NULL,
	PlaceId int NULL,
	PlaceRef nvarchar(50) NULL,
	PlaceSubRef nvarchar(50) NULL,
	CultStatusId int NULL,
	CultStatusDate nvarchar(8) NULL,
	CultStatusPerson nvarchar(50) NULL,
	SpecimenCount nvarchar(50) NULL,
	LabelType int NULL,
	LabelCount smallint NULL,
	LabelStatusID int NULL,
	LabelTypeID2 int NULL,
	LabelCount2 smallint NULL,
	LabelStatusID2 int NULL,
	xCoord float NULL,
	yCoord float NULL,
	zCoord float NULL,
	CoordLatDD float NULL,
	CoordLongDD float NULL,
	Altitude numeric(18,4) NULL,
	CoordPrecision numeric(18,4) NULL,
	Active bit NULL,
	Comment nvarchar(1024) NULL,
	ItemTypeID int NULL,
	Height numeric(18,4) NULL,
	Trunks int NULL,
	StemDiam numeric(18,4) NULL,
	StemGirth numeric(18,4) NULL,
	CrownN numeric(18,4) NULL,
	CrownS numeric(18,4) NULL,
	CrownE numeric(18,4) NULL,
	CrownW numeric(18,4) NULL,
	Condition int NULL,
	PropEnvironment nvarchar(255) NULL,
	PropTreatment nvarchar(255) NULL,
	PropMedium nvarchar(255) NULL,
	PropContainer nvarchar(255) NULL,
	PropDuration nvarchar(255) NULL,
	PropMaterial nvarchar(255) NULL,
	PropQuantity nvarchar(255) NULL,
	PropFailure nvarchar(255) NULL,
	PropComment nvarchar(1024) NULL,
	StorageNo nvarchar(50) NULL,
	UpdateKind smallint NULL,
	RegInit nvarchar(10) NULL,
	RegDate datetime NULL,
	ModInit nvarchar(10) NULL,
	ModDate datetime NULL
);
CREATE INDEX Cultivation_I1 ON Cultivation_CF (AccId, CultNo);

CREATE TABLE TaxonImage_CF (
	ImageId int NOT NULL PRIMARY KEY,
	TaxonId int NULL,
	AccId int NULL,
	CultId int NULL,
	ImageType nvarchar(10) NULL,
	StatusType int NULL,
	ImageFull image NULL,
	ImageThumb image NULL,
	ImageSize int NULL,
	ImageDate nvarchar(8) NULL,
	Comment nvarchar(512) NULL,
	Origin nvarchar(100) NULL,
	Provider nvarchar(100) NULL,
	UpdateKind smallint NULL,
	ModInit nvarchar(10) NULL,
	ModDate datetime NULL
);
CREATE UNIQUE INDEX TaxonImage_CF_PK ON TaxonImage_CF (ImageId);
CREATE INDEX TaxonImage_I1 ON TaxonImage_CF (AccId, ImageId);

CREATE TABLE CollEvent_CF (
	EventID int NOT NULL PRIMARY KEY,
	CollID int NULL,
	EventKind int NULL,
	EventNo int NULL,
	EventName nvarchar(100) NULL,
	EventTypeID int NULL,
	EventStatus int NULL,
	EventStatusDate nvarchar(8) NULL,
	EventEntryKind int NULL,
	Descr nvarchar(512) NULL,
	Priority int NULL,
	OwnerInit nvarchar(10) NULL,
	ExpCost numeric(18,4) NULL,
	ActCost numeric(18,4) NULL,
	StartDate nvarchar(8) NULL,
	EndDate nvarchar(8) NULL,
	Comment nvarchar(1024) NULL,
	UpdateKind smallint NULL,
	RegInit nvarchar(10) NULL,
	RegDate datetime NULL,
	ModInit nvarchar(10) NULL,
	ModDate datetime NULL
);
CREATE UNIQUE INDEX CollEvent_CF_PK ON CollEvent_CF (EventID);

CREATE TABLE CollEventEntry_CF (
	EventEntryID int NOT NULL PRIMARY KEY,
	EventID int NULL,
	EntryKind int NULL,
	EntryName nvarchar(100) NULL,
	ObjectID int NULL,
	ItemID int NULL,
	TaxonID int NULL,
	PlaceID int NULL,
	EntryStatus int NULL,
	EntryStatusDate nvarchar(8) NULL,
	EntryInfo1 nvarchar(255) NULL,
	EntryInfo2 nvarchar(255) NULL,
	Comment nvarchar(1024) NULL,
	Sortseq smallint NULL,
	UpdateKind smallint NULL,
	RegInit nvarchar(10) NULL,
	RegDate datetime NULL,
	ModInit nvarchar(10) NULL,
	ModDate datetime NULL
);
CREATE INDEX CollEventEntry_I1 ON CollEventEntry_CF (EventID, Sortseq);

CREATE TABLE CollInsp_CF (
	InspID int NOT NULL PRIMARY KEY,
	EventID int NULL,
	EntryKind int NULL,
	EntryName nvarchar(100) NULL,
	ObjectID int NULL,
	ItemID int NULL,
	EntryStatus int NULL,
	EntryStatusDate nvarchar(8) NULL,
	EntryInfo1 nvarchar(255) NULL,
	EntryInfo2 nvarchar(255) NULL,
	InspDate nvarchar(8) NULL,
	OverallCondID int NULL,
	OverallValueID int NULL,
	AgeClassID int NULL,
	LifeTimeID int NULL,
	PhysCond int NULL,
	StructCond int NULL,
	WorkTypeIDs nvarchar(255) NULL,
	WorkPriority int NULL,
	SafetyRisk int NULL,
	Management nvarchar(1024) NULL,
	RootDamage int NULL,
	StemDamage int NULL,
	BranchDamage int NULL,
	DecayDamage int NULL,
	DiseaseDamage int NULL,
	PestDamage int NULL,
	Height numeric(18,4) NULL,
	Trunks int NULL,
	StemDiam numeric(18,4) NULL,
	StemGirth numeric(18,4) NULL,
	CrownN numeric(18,4) NULL,
	CrownS numeric(18,4) NULL,
	CrownE numeric(18,4) NULL,
	CrownW numeric(18,4) NULL,
	Comment nvarchar(1024) NULL,
	UpdateKind smallint NULL,
	RegInit nvarchar(10) NULL,
	RegDate datetime NULL,
	ModInit nvarchar(10) NULL,
	ModDate datetime NULL
);
CREATE UNIQUE INDEX CollInsp_CF_PK ON CollInsp_CF (InspID);
CREATE INDEX CollInsp_I1 ON CollInsp_CF (EventID, InspID);

CREATE TABLE SelfPopList_CF (
	ColumnName nvarchar(50) NOT NULL,
	DropdownValue nvarchar(255) NULL
);
CREATE INDEX SelfPopList_CF_I1 ON SelfPopList_CF (ColumnName, DropdownValue);

CREATE TABLE CollectionBasket_CF (
	CollectionId int NOT NULL PRIMARY KEY,
	BasketStatus smallint NULL,
	RegInit nvarchar(10) NULL,
	RegDate datetime NULL,
	ModInit nvarchar(10) NULL,
	ModDate datetime NULL
)
