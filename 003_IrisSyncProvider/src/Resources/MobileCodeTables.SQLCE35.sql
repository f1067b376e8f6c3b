CREATE TABLE CodeList_CF (
	CodeID int NOT NULL PRIMARY KEY,
	CodeListTypeID int NOT NULL,
	CodeValue nvarchar(50) NULL,
	CodeName nvarchar(255) NULL
);
CREATE INDEX CodeList_I1 ON CodeList_CF (CodeListTypeID, CodeID);

CREATE TABLE Family_CF (
	FamilyId int NOT NULL PRIMARY KEY,
	Family nvarchar(255) NULL,
	HasAccessions bit NULL,
	ModDate datetime NULL
);
CREATE UNIQUE INDEX Family_PK ON Family_CF (FamilyId);
CREATE INDEX Family_I2 ON Family_CF (HasAccessions, Family);

CREATE TABLE Genus_CF (
	GenusId int NOT NULL PRIMARY KEY,
	Genus nvarchar(255) NULL,
	FamilyId int NULL,
	ModDate datetime NULL,
	HasAccessions bit NULL
);
CREATE INDEX Genus_CF_UC1 ON Genus_CF (Genus);
CREATE INDEX Genus_I1 ON Genus_CF (HasAccessions, Genus);

CREATE TABLE Taxon_CF (
	TaxonId int NOT NULL PRIMARY KEY,
	TaxonName nvarchar(255) NULL,
	GenusId int NULL,
	FamilyId int NULL,
	HasAccessions bit NULL,
	ModDate datetime NULL
);
CREATE INDEX Taxon_I2 ON Taxon_CF (GenusId, TaxonName);

CREATE TABLE CultPlace_CF (
	PlaceId int NOT NULL PRIMARY KEY,
	PlaceIdAbove int NULL,
	PlaceCode nvarchar(50) NULL,
	PlaceName nvarchar(255) NULL,
	PlaceCodeTree nvarchar(255) NULL,
	MapCoordX float NULL,
	MapCoordY float NULL,
	CoordLatDD float NULL,
	CoordLongDD float NULL,
	PlaceKindType int NULL,
	ModDate datetime NULL
);
CREATE UNIQUE INDEX Place_CF_PK ON CultPlace_CF (PlaceId);
CREATE INDEX CultPlace_CF_I2 ON CultPlace_CF (PlaceName);
CREATE INDEX CultPlace_CF_I3 ON CultPlace_CF (PlaceCodeTree);
CREATE INDEX CultPlace_CF_I4 ON CultPlace_CF (PlaceKindType, PlaceCodeTree);

CREATE TABLE CultStatus_CF (
	CultStatusId int NOT NULL PRIMARY KEY,
	CultStatusName nvarchar(100) NULL,
	CultActive int NULL,
	StatusCode nvarchar(20) NULL,
	StatusContext int NULL,
	SortSeq smallint NULL
);
CREATE UNIQUE INDEX CultStatus_CF_PK ON CultStatus_CF (CultStatusId);

CREATE TABLE Garden_CF (
	GardenId int NOT NULL PRIMARY KEY,
	GardenCode nvarchar(20) NULL,
	GardenName nvarchar(255) NULL,
	GardenName2 nvarchar(255) NULL,
	GeoRefSystem nvarchar(50) NULL,
	AccNoType int NULL,
	AccFormat nvarchar(100) NULL,
	GardenMapID int NULL,
	MeasureUnit int NULL,
	ModInit nvarchar(10) NULL,
	ModDate datetime NULL
);

CREATE TABLE GardenMap_CF (
	GardenMapID int NOT NULL PRIMARY KEY,
	MapType int NULL,
	CenterX float NULL,
	CenterY float NULL,
	CenterLatDD float NULL,
	CenterLongDD float NULL,
	DefaultZoom float NULL,
	MarkerTypeItem int NULL,
	MarkerTypeLoc int NULL,
	UseAzimDist int NULL,
	GeoDatum int NULL,
	CoordFormat int NULL,
	CoordPrefix nvarchar(20) NULL,
	ModInit nvarchar(10) NULL,
	ModDate datetime NULL
);
CREATE UNIQUE INDEX GardenMap_PK ON GardenMap_CF (GardenMapID);

CREATE TABLE LabelType_CF (
	LabelType int NOT NULL PRIMARY KEY,
	LabelName nvarchar(100) NULL,
	LabelDescr nvarchar(255) NULL,
	LabelUsage int NULL
);

CREATE TABLE MapProvider_CF (
	DbID int NOT NULL PRIMARY KEY,
	Guid nvarchar(40) NULL,
	ProviderType int NULL,
	ProviderName nvarchar(100) NULL,
	Active bit NULL,
	ServiceUrl nvarchar(1024) NULL,
	Layer nvarchar(255) NULL,
	Zoom nvarchar(50) NULL,
	Bounds nvarchar(255) NULL,
	TileFormat nvarchar(50) NULL,
	Wkt ntext NULL,
	Comment nvarchar(1024) NULL,
	SortSeq smallint NULL,
	ModInit nvarchar(10) NULL,
	ModDate datetime NULL,
	BaseDbID int NULL
);
CREATE INDEX MapProvider_CF_i1 ON MapProvider_CF (SortSeq);

CREATE TABLE Personnel_CF (
	PersInit nvarchar(10) NOT NULL PRIMARY KEY,
	FullName nvarchar(100) NULL
);

CREATE TABLE UserAccount_CF (
	UserInit nvarchar(10) NOT NULL PRIMARY KEY,
	UserName nvarchar(100) NULL,
	UserPwd nvarchar(100) NULL,
	RoleId int NULL,
	ModDate datetime NULL
);
CREATE UNIQUE INDEX UserAccount_CF_PK ON UserAccount_CF (UserInit);

CREATE TABLE UserRoleAccess_CF (
	UserRoleID int NULL,
	RoleAuthID int NULL,
	PersInit nvarchar(10) NULL,
	RoleID int NULL,
	ValidFrom datetime NULL,
	ValidTo datetime NULL,
	AccLevel int NULL,
	Class nvarchar(255) NULL
);
CREATE INDEX UserRoleAccess_I1 ON UserRoleAccess_CF (PersInit, RoleID);

CREATE TABLE UserRole_CF (
	RoleId int NOT NULL PRIMARY KEY,
	RoleName nvarchar(100) NULL,
	RMobile int NULL
);

CREATE TABLE DetermLevel_CF (
	DetLevel int NOT NULL PRIMARY KEY,
	DetLevelDescr nvarchar(255) NULL,
	SortSeq smallint NULL,
	ModDate datetime NULL
);

CREATE TABLE DetermType_CF (
	DetType int NOT NULL PRIMARY KEY,
	DetTypeName nvarchar(255) NULL,
	SortSeq smallint NULL,
	ModDate datetime NULL
)
