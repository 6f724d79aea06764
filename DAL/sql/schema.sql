-- Schema of reportdb (PostgreSQL 15 standing in for the SQL Server 2000 the client was written for).
-- .ci/setup loads it into reportdb as its owner, user report. One table per entity mapping
-- (DAL/src/DAL/Entity/*.hbm.xml), the join table userRole, the table idRec that the given SQL
-- updates, a few SQL Server functions the given statements call, and a first login user.
-- Names are unquoted, so PostgreSQL folds them to lower case and the mixed-case names in the
-- given SQL (repTmps.db_RtId, datatables.db_dtName, ...) match.

create table reports (
  db_repId serial primary key,
  db_Creater int,
  db_RepNo varchar(50),
  db_RepName varchar(100),
  db_RepType smallint,
  db_CurVer int,
  db_RepCycle smallint,
  db_CycleType smallint,
  db_fillBy varchar(500),
  db_sendTo varchar(500),
  db_keywords varchar(500),
  db_multiUpd smallint,
  db_svF smallint,
  db_svD smallint,
  db_webEnable smallint,
  db_UsersCanUpd varchar(500),
  db_UsersName varchar(500),
  db_printset smallint,
  db_header varchar(100),
  db_footer varchar(100),
  db_printWay smallint,
  db_lSpace numeric(19,5),
  db_rSpace numeric(19,5),
  db_tSpace numeric(19,5),
  db_bSpace numeric(19,5),
  db_ifProtect smallint,
  db_QryOnly smallint,
  db_FillerCanModify int,
  db_FillerCanDelete int,
  db_rdId int
);

create table repTmps (
  db_RtId varchar(20) primary key,
  db_VerNo int,
  db_VerName varchar(50),
  db_State smallint,
  db_TempFileName varchar(256),
  db_TempFile bytea,
  db_CreDate timestamp,
  db_StartDate timestamp,
  db_EndDate timestamp,
  db_SheetNum smallint,
  db_ifCheckOut smallint,
  db_CheckOutBy varchar(20),
  db_FullName varchar(200),
  db_RcIndexType smallint,
  db_TempFile1 bytea,
  db_layout bytea,
  db_fs bytea,
  db_u1 smallint,
  db_u2 smallint,
  db_u3 smallint,
  db_fillMode smallint,
  db_fn smallint,
  db_upg smallint,
  db_ifPopup smallint,
  db_ifUpdIndex smallint,
  db_ifLockByExp smallint,
  db_lockExpText varchar(2000),
  db_lockExp varchar(2000),
  db_lockByDate smallint,
  db_enableSel smallint,
  db_rtPwd varchar(500),
  db_repId int
);

create table repAcls (
  db_repAclId serial primary key,
  db_authType smallint,
  db_UserId int,
  db_r1 smallint,
  db_c smallint,
  db_u smallint,
  db_d smallint,
  db_repId int,
  db_jobId int
);

create table repCases (
  db_rcId varchar(20) primary key,
  db_FillDept varchar(50),
  db_FillUser int,
  db_fillDate timestamp,
  db_tiYY int,
  db_tiHY smallint,
  db_tiQq smallint,
  db_tiMm smallint,
  db_tiHM smallint,
  db_tiTd smallint,
  db_tiWw timestamp,
  db_tiDd smallint,
  db_tiWs smallint,
  db_startTime timestamp,
  db_endTime timestamp,
  db_timeDesc varchar(500),
  db_rcDesc varchar(2000),
  db_xlsFileName varchar(256),
  db_xlsFile bytea,
  db_htmlFileName varchar(256),
  db_htmlFile bytea,
  db_RCIndex varchar(500),
  db_FillDeptName varchar(50),
  db_FillUserName varchar(50),
  db_layout bytea,
  db_state smallint,
  db_repId int,
  db_verNo int,
  db_lstFiller int,
  db_lstFillerName varchar(50),
  db_backUpdate smallint,
  db_openState smallint,
  db_openBy int,
  db_openByName varchar(50),
  db_lockState smallint,
  db_lockInServer smallint,
  db_lstFillDate timestamp,
  db_AttachCount int,
  db_RtId varchar(20)
);

create table rcAdd (
  db_rcId varchar(20) primary key,
  db_fs bytea,
  db_charts bytea,
  db_layout bytea,
  db_xlsFile bytea,
  db_htmlFile bytea,
  db_rngSpec bytea
);

create table rptDirectory (
  db_rdId serial primary key,
  db_class varchar(50),
  db_fullName varchar(1500),
  db_path varchar(1500),
  db_superClass int
);

create table rtSheets (
  db_RtSId serial primary key,
  db_RtId varchar(20),
  db_SheetNo varchar(20),
  db_SheetName varchar(256),
  db_sheetXml bytea,
  db_verNo int,
  db_i smallint,
  db_r1 int,
  db_c1 int,
  db_rn int,
  db_cn int,
  db_isExplan smallint,
  db_SIndex int,
  db_dtId int
);

create table rtts (
  db_RttId serial primary key,
  db_DTId int,
  db_SheetNo varchar(20),
  db_OccurNo smallint,
  db_Style smallint,
  db_extendable smallint,
  db_RtId varchar(20),
  db_extendable1 smallint,
  db_ifHidden smallint,
  db_num smallint,
  db_RtSId int
);

create table rtfs (
  db_RtfId serial primary key,
  db_RttId int,
  db_RtfNo smallint,
  db_FldId int,
  db_RtId varchar(20),
  db_SheetNo varchar(20),
  db_OccurNo smallint,
  db_DataRng varchar(20),
  db_RF int,
  db_RT int,
  db_CF int,
  db_CT int,
  db_isIndex smallint,
  db_FullName varchar(200),
  db_headMark smallint,
  db_linkRt varchar(20),
  db_linkFld int,
  db_notNull smallint,
  db_ifHidden smallint,
  db_noClear smallint,
  db_OrdType int,
  db_treeFilterSpec varchar(1500),
  db_treeFilter varchar(1500),
  db_filterDts varchar(500),
  db_filterParas varchar(500),
  db_stdId int,
  db_idRuleId int
);

create table rules (
  db_ruleId varchar(20) primary key,
  db_RtId varchar(20),
  db_RuleName varchar(100),
  db_RuleDesc text,
  db_RuleSpec text,
  db_SDTs varchar(500),
  db_JoinCond varchar(1000),
  db_FilterCond varchar(1000),
  db_FillManner text,
  db_InputVars varchar(500),
  db_AppOrder smallint,
  db_op varchar(20),
  db_UDtId int,
  db_DtId int,
  db_ruleType smallint,
  db_SelSql text,
  db_tId int,
  db_isDistinct int,
  db_appHide smallint,
  db_topN smallint
);

create table datatables (
  db_dtId serial primary key,
  db_DTName varchar(200),
  db_CreDate timestamp,
  db_State smallint,
  db_DSName varchar(50),
  db_realName varchar(256),
  db_schem varchar(256),
  db_catalog varchar(500),
  db_refName varchar(256),
  db_ifView smallint,
  db_refNameBak varchar(256),
  db_ifReadOnly smallint,
  db_ifCanMap smallint,
  db_UserId int,
  db_dsId int
);

create table dataFields (
  db_fldId serial primary key,
  db_FldName varchar(100),
  db_FldNo smallint,
  db_BaseType smallint,
  db_FullName varchar(200),
  db_InnerType varchar(20),
  db_notNull smallint,
  db_realName varchar(200),
  db_idxId int,
  db_ifPk smallint,
  db_dtId int,
  db_DomainName varchar(20)
);

create table dataDomains (
  db_domainId serial primary key,
  db_DomainName varchar(20),
  db_BaseType smallint,
  db_L smallint,
  db_D smallint,
  db_DftName varchar(20),
  db_DftValue varchar(50),
  db_Remark varchar(500),
  db_InnerType varchar(20),
  db_MatchPattern varchar(500),
  db_PreDefined smallint
);

create table domainMatch (
  db_matchId serial primary key,
  db_Pattern varchar(500),
  db_domainId int
);

create table dataSource (
  db_dsId serial primary key,
  db_DSName varchar(50),
  db_datasrc varchar(256),
  db_DSType varchar(20),
  db_catalog varchar(500),
  db_uid varchar(256),
  db_pwd varchar(256),
  db_port int
);

create table dtDesignAcl (
  db_dtAclId serial primary key,
  db_AuthType smallint,
  db_dtId int,
  db_UserId int
);

create table userJob (
  db_userJobId serial primary key,
  db_jobId int,
  db_UserId int
);

create table fillStd (
  db_stdId serial primary key,
  db_StdName varchar(100),
  db_ValidType smallint,
  db_RefType smallint,
  db_RefTable varchar(200),
  db_RefField varchar(100),
  db_PreDefined smallint,
  db_expr text,
  db_multiSelect smallint,
  db_leafOnly smallint,
  db_sortType smallint,
  db_mia smallint,
  db_AName varchar(20)
);

create table stdFld (
  db_stdFldId serial primary key,
  db_FldId int,
  db_keyFld int,
  db_fkFld text,
  db_filter varchar(1000),
  db_sortFld int,
  db_dtId int,
  db_stdName varchar(100)
);

create table idRule (
  db_idRuleId serial primary key,
  db_idName varchar(20),
  db_prefix varchar(10),
  db_ymdStyle smallint,
  db_noStyle smallint,
  db_reuseStyle smallint,
  db_PreDefined smallint,
  db_nws smallint
);

create table users (
  db_UserId serial primary key,
  db_UserName varchar(50),
  db_UserLogin varchar(50),
  db_UserPwd text,
  db_MobilePhone varchar(50),
  db_Email varchar(50),
  db_LstLogin timestamp,
  db_isAbstract smallint,
  db_isRole smallint,
  db_UserDesc varchar(500),
  db_useSms smallint,
  db_useKey smallint,
  db_defaultWin smallint,
  db_moveDirect smallint,
  db_pwdDate timestamp,
  db_accState smallint,
  db_lockDate timestamp,
  db_lgts int,
  db_uType smallint,
  db_doMain varchar(200),
  db_userToken varchar(500),
  db_isOuter smallint,
  db_company varchar(256),
  db_address varchar(256),
  db_zipcode varchar(20),
  db_telephone varchar(50),
  db_DeptId varchar(20)
);

create table roles (
  db_roleId serial primary key,
  db_roleName varchar(50),
  db_roleDesc varchar(500),
  db_roleSpec text,
  db_builtIn smallint
);

create table departments (
  db_DeptId varchar(20) primary key,
  db_DeptName varchar(50),
  db_SuperDept varchar(20),
  db_Path varchar(200),
  db_FullName varchar(500),
  db_isOrg smallint,
  db_isOuter smallint
);

create table jobs (
  db_jobId serial primary key,
  db_DeptId varchar(20),
  db_roleId int,
  db_jobName varchar(500)
);

create table userMgr (
  db_userMgrId serial primary key,
  db_flag smallint,
  db_mgrId int,
  db_jobId int,
  db_UserId int
);

create table safeRule (
  db_safeRuleId serial primary key,
  db_minLen int,
  db_maxDay int,
  db_charSet varchar(20),
  db_cycle smallint,
  db_lockExp smallint,
  db_lockErr smallint,
  db_errTimes smallint,
  db_awa smallint,
  db_sleepNn int,
  db_awm smallint
);

create table sysLog (
  db_logId varchar(20) primary key,
  db_SesId varchar(20),
  db_LogType smallint,
  db_UserId int,
  db_LogTime timestamp,
  db_UserName varchar(50),
  db_UserLogin varchar(50),
  db_Computer varchar(50),
  db_FuncName varchar(50),
  db_OpDesc varchar(500),
  db_rcId varchar(20),
  db_wiId varchar(20),
  db_rtId varchar(20),
  db_Application smallint
);

create table exeConfig (
  db_confId serial primary key,
  db_ConfName varchar(50),
  db_ConfOwner int,
  db_ConfFile varchar(200),
  db_ConfParas varchar(200),
  db_ConfStartFolder varchar(200),
  db_ConfVisiable int,
  db_MachineName varchar(50)
);

create table aclRule (
  db_aclRuleId serial primary key,
  db_RWType smallint,
  db_RWDeptSet smallint,
  db_RWRoleSet smallint,
  db_DesignType smallint,
  db_DesignDeptSet smallint,
  db_DesignRoleSet smallint,
  db_excludeAdmin smallint
);

create table fileDetail (
  db_fileId serial primary key,
  db_Filename varchar(50),
  db_Filetype varchar(10),
  db_Filesize int,
  db_Filecontent bytea,
  db_Comment varchar(16),
  db_Uploadtime timestamp,
  db_Owner int,
  db_rcId varchar(20)
);

create table taskInfo (
  db_taskId serial primary key,
  db_TaskGuid uuid,
  db_CreatedOn timestamp,
  db_ReservedBy int,
  db_ReservedOn timestamp,
  db_CompletedOn timestamp,
  db_CompletedBy int,
  db_TaskStatus varchar(10),
  db_ExcelTemplateId varchar(20),
  db_activityTaskId int,
  db_workflowItemId int
);

create table activityTask (
  db_activityTaskId serial primary key,
  db_ActivityGuid uuid,
  db_TaskName varchar(50),
  db_TaskDescription text,
  db_IsSponderCanAction boolean,
  db_EnabledFields text,
  db_workflowTemplateId varchar(20)
);

create table activityJob (
  db_activityJobId serial primary key,
  db_activityTaskId int,
  db_DeptId varchar(20),
  db_roleId int
);

create table activityUser (
  db_activityUserId serial primary key,
  db_activityTaskId int,
  db_UserId int
);

create table workflowItem (
  db_workflowItemId serial primary key,
  db_InstanceId uuid,
  db_RecordId varchar(20),
  db_CreatedBy int,
  db_CreatedOn timestamp,
  db_CompletedOn timestamp,
  db_TerminatedOn timestamp,
  db_Status varchar(10),
  db_LeftValue int,
  db_RightValue int,
  db_workflowTemplateId varchar(20)
);

create table workflowJob (
  db_workflowJobId serial primary key,
  db_DeptId varchar(20),
  db_roleId int,
  db_workflowTemplateId varchar(20)
);

create table workflowTemplate (
  db_workflowTemplateId varchar(20) primary key,
  db_WorkflowName text,
  db_WorkflowMarkup bytea,
  db_WorkflowLayout bytea,
  db_IsValidated boolean,
  db_CreatedBy int,
  db_CreatedOn timestamp,
  db_FirstActivityGuid uuid
);

-- User.Roles / Role.Users
create table userRole (
  db_UserId int,
  db_roleId int,
  primary key (db_UserId, db_roleId)
);

-- Numbers handed out by a numbering rule (idRule.db_idName) per day; frmDefineAutoNo resets
-- db_maxId with: update idRec set db_maxId='...' where db_idName='...' and db_ymd='<today>'
create table idRec (
  db_idName varchar(20),
  db_ymd timestamp,
  db_maxId varchar(50),
  primary key (db_idName, db_ymd)
);

-- SQL Server functions and catalog that the given statements use (DALDBSession, EntityUtilites).
create function isnull(anycompatible, anycompatible) returns anycompatible
  language sql immutable as 'select coalesce($1, $2)';
create function quotename(text) returns text
  language sql immutable strict as $$select '"' || replace($1, '"', '""') || '"'$$;
create function object_id(text) returns oid
  language sql stable as 'select to_regclass($1)::oid';
create function object_name(oid) returns text
  language sql stable as 'select relname::text from pg_class where oid = $1';
create function object_schema_name(oid) returns text
  language sql stable as 'select n.nspname::text from pg_class c join pg_namespace n on n.oid = c.relnamespace where c.oid = $1';
create operator + (leftarg = text, rightarg = text, function = textcat);
-- SQL Server's datetime, the inner type of date data types (frmDefineDataType).
create domain datetime as timestamp;
-- SQL Server's functions of the calculators' expressions (FucntionsCollection: Len, Year, Month, Day).
create function len(text) returns int language sql immutable as 'select length(rtrim($1))';
create function year(timestamp) returns int language sql immutable as 'select extract(year from $1)::int';
create function month(timestamp) returns int language sql immutable as 'select extract(month from $1)::int';
create function day(timestamp) returns int language sql immutable as 'select extract(day from $1)::int';
create view sysobjects as
  select c.relname::text as name, c.oid as id
  from pg_class c join pg_namespace n on n.oid = c.relnamespace
  where n.nspname not in ('pg_catalog', 'information_schema', 'pg_toast');

-- Roles of SystemRole (Entity/SystemRole.cs), one department, the report owners' and report
-- designers' jobs in it, and the first login user admin / admin holding both jobs.
insert into roles (db_roleId, db_roleName, db_roleDesc, db_builtIn) values
  (2, '系统管理员', '系统管理员', 1),
  (3, '报表设计者', '报表设计者', 1),
  (4, '报表所有者', '报表所有者', 1);
insert into departments (db_DeptId, db_DeptName, db_SuperDept, db_Path, db_FullName, db_isOrg, db_isOuter) values
  ('1', '总部', null, '1', '总部', 1, 0);
insert into jobs (db_jobId, db_DeptId, db_roleId, db_jobName) values
  (1, '1', 4, '报表所有者'),
  (2, '1', 3, '报表设计者');
insert into users (db_UserId, db_UserName, db_UserLogin, db_UserPwd, db_DeptId, db_isAbstract, db_isRole,
                   db_useSms, db_useKey, db_defaultWin, db_moveDirect, db_accState, db_lgts, db_uType, db_isOuter) values
  (1, '管理员', 'admin', 'admin', '1', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
insert into userJob (db_jobId, db_UserId) values (1, 1), (2, 1);
select setval(pg_get_serial_sequence('roles', 'db_roleid'), 4);
select setval(pg_get_serial_sequence('jobs', 'db_jobid'), 2);
select setval(pg_get_serial_sequence('users', 'db_userid'), 1);
