-- Stands in, on MariaDB in MSSQL mode, for the SQL Server view dbo.vw_SSIP_WfActivityInstanceTasks:
-- a table with the view's columns, in types that read back into the entity's properties.
CREATE DATABASE dbo;

CREATE TABLE dbo.vw_SSIP_WfActivityInstanceTasks (
	TaskID bigint NOT NULL,
	ProcessInstanceGUID uuid NOT NULL,
	ActivityInstanceGUID uuid NOT NULL,
	ApplicationInstanceID bigint NOT NULL,
	ProcessGUID uuid NOT NULL,
	ProcessName varchar(50) NOT NULL,
	ActivityGUID uuid NOT NULL,
	ActivityName varchar(50) NOT NULL,
	ActivityTypeID smallint NOT NULL,
	TaskTypeID smallint NOT NULL,
	AssignedToUserID bigint NOT NULL,
	AssignedToUserName varchar(50) NOT NULL,
	CreatedDateTime datetime(3) NOT NULL,
	EndedDateTime datetime(3) NULL,
	EndedByUserID bigint NULL,
	EndedByUserName varchar(50) NULL,
	IsTaskCompleted tinyint unsigned NOT NULL,
	ActivityState smallint NOT NULL,
	IsActivityCompleted tinyint unsigned NOT NULL,
	RecordStatusInvalid tinyint unsigned NOT NULL
);
