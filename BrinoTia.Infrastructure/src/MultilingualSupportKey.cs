/*
 * Holds string constants that act as lookup keys for user-visible text, gathered in one static
 * class so callers can refer to a field instead of repeating the literal. Because the fields are
 * const, each value is copied at compile time into any assembly that uses it, so a changed value
 * only takes effect once those assemblies are rebuilt. The keys fall into loose groups: screen
 * titles and buttons, the task names with their short and long descriptions, restore-point
 * messages, per-task results and recommendations, system-property labels, report-page and
 * HTML-report texts, and severity and status labels.
 */
namespace BrinoTia.Infrastructure
{
    /// <summary>
    /// Static, so it cannot be instantiated and only groups the keys. A field name and its value do
    /// not always match word for word, so search by the value when tracing where a text is defined.
    /// </summary>
    public static class MultilingualSupportKey
    {
        public const string TITLE_HEADER = "TitleHeader";
        public const string ABOUT_SCREEN_TITLE = "AboutScreenTitle";
        /// <summary>
        /// The four numbered content keys are separate entries, not an indexed list, so a fifth
        /// paragraph would need its own constant.
        /// </summary>
        public const string ABOUT_SCREEN_CONTENT1 = "AboutScreenContent1";
        public const string ABOUT_SCREEN_CONTENT2 = "AboutScreenContent2";
        public const string ABOUT_SCREEN_CONTENT3 = "AboutScreenContent3";
        public const string ABOUT_SCREEN_CONTENT4 = "AboutScreenContent4";

        public const string FOOTER_TEXT = "FooterText";

        public const string LAUNCH_BRINOTIA = "LaunchBrinoTia";

        public const string SELECT_TASK_SCREEN_TITLE = "SelectTaskScreenTitle";

        public const string SELECT_ALL = "SelectAll";

        public const string BTN_START_SELECTED_TASK = "BtnStartSelectedTask";

        public const string PROGRESS_BAR_DESCRIPTION = "ProgressBarDescription";

        public const string SYSTEM_BACKUP_IN_PROGRESS = "SystemBackupInProgress";

        //UAC
        public const string UAC_LEVEL_WARNING_MSG = "UACLevelWarningMsg";

        /// <summary>
        /// Pairs a message key with a caption key. The same pairing recurs for SysRestore,
        /// TempFile, StartupProg and BrinoTiaWarning.
        /// </summary>
        public const string UAC_LEVEL_WARNING_CAPTION = "UACLevelWarningCaption";

        //Task Based dialog
        public const string SECURITY_CHECK = "SecurityCheck";

        /// <summary>
        /// Task-name keys. The short and long description groups below follow the same task order.
        /// </summary>
        public const string EVENT_VIEWER_CHECK = "EventViewerCheck";

        public const string TEMPORARY_FILES_CHECK = "TemporaryFilesCheck";

        public const string STARTUP_PROGRAM_CHECK = "StartupProgramCheck";

        public const string HARD_DISK_CHECK = "HardDiskCheck";

        public const string VIRTUAL_MEMORY_CHECK = "VirtualMemoryCheck";

        public const string TASK_ADMIN_CHECK = "TaskAdminCheck";

        /// <summary>
        /// TASK_SYSTEM_PROPERTIES is the only task name here without a ShortDesc and LongDesc key
        /// below. Its long description is SYSTEM_PROPERTIES_LONG_DESC in the SystemPropertyParser
        /// region.
        /// </summary>
        public const string TASK_SYSTEM_PROPERTIES = "TaskSystemProperties";


        public const string SECURITY_CHECK_SHORT_DESC = "SecurityCheckShortDesc";

        /// <summary>
        /// The value spells "Chech", unlike the field name, and the matching long-description key
        /// does the same. Any text source keyed by these strings has to use that exact spelling.
        /// </summary>
        public const string EVENT_VIEWER_CHECK_SHORT_DESC = "EventViewerChechShortDesc";

        public const string TEMPORARY_FILES_CHECK_SHORT_DESC = "TemporaryFilesCheckShortDesc";

        public const string STARTUP_PROGRAM_CHECK_SHORT_DESC = "StartupProgramCheckShortDesc";

        public const string HARD_DISK_CHECK_SHORT_DESC = "HardDiskCheckShortDesc";

        public const string VIRTUAL_MEMORY_CHECK_SHORT_DESC = "VirtualMemoryCheckShortDesc";

        public const string TASK_ADMIN_CHECK_SHORT_DESC = "TaskAdminCheckShortDesc";


        public const string SECURITY_CHECK_LONG_DESC = "SecurityCheckLongDesc";

        public const string EVENT_VIEWER_CHECK_LONG_DESC = "EventViewerChechLongDesc";

        public const string TEMPORARY_FILES_CHECK_LONG_DESC = "TemporaryFilesCheckLongDesc";

        public const string STARTUP_PROGRAM_CHECK_LONG_DESC = "StartupProgramCheckLongDesc";

        public const string HARD_DISK_CHECK_LONG_DESC = "HardDiskCheckLongDesc";

        public const string VIRTUAL_MEMORY_CHECK_LONG_DESC = "VirtualMemoryCheckLongDesc";

        public const string TASK_ADMIN_CHECK_LONG_DESC = "TaskAdminCheckLongDesc";

        public const string SYS_RESTORE_MSG = "SysRestoreMsg";

        public const string SYS_RESTORE_CAPTION = "SysRestoreCaption";

        public const string RESTORATION_POINT_CREATED = "RestorationPointCreated";

        public const string SYS_RESTORE_NOT_POSSIBLE_MSG = "SysRestoreNotPossibleMsg";

        public const string CREATE_RESTORATION_BUTTON = "CreateRestorationButton";

        public const string CREATE_RESTORATION_BUTTON_TOOL_TIP = "CreateRestorationButtonToolTip";

        public const string SUMMARY_TITLE = "SummaryTitle";

        /// <summary>
        /// Three legend colours. The HTML-report legend keys further down exist only for green and
        /// red, while the antivirus recommendations repeat the full green, yellow and red split.
        /// </summary>
        public const string LEGEND_GREEN = "LegendGreen";

        public const string LEGEND_YELLOW = "LegendYellow";
        public const string LEGEND_RED = "LegendRed";

        public const string MSG_ANTIVIRUS_INSTALLED = "MsgAntivirusInstalled";

        public const string MSG_ANTIVIRUS_NOT_INSTALLED = "MsgAntivirusNotInstalled";

        public const string COL_HEADER_PRODUCT_NAME = "ColHeaderProductName";

        public const string COL_HEADER_STATE = "ColHeaderState";

        public const string RECOM_ANTIVIRUS_GREEN = "RecomAntivirusGreen";

        public const string RECOM_ANTIVIRUS_YELLOW = "RecomAntivirusYellow";

        public const string RECOM_ANTIVIRUS_RED = "RecomAntivirusRed";

        public const string BTN_DELETE_TEMP_FILE = "BtnDeleteTempFile";

        public const string MSG_TEMP_FILE_COUNT = "MsgTempFileCount";

        public const string RECOM_TEMP_FILE = "RecomTempFile";

        public const string MSG_DELETE_TEMP_FILE_DIALOG = "MsgDeleteTempFileDialog";

        public const string TEMP_FILE_CAPTION = "TempFileCaption";

        public const string MSG_TEMP_FILE_DELETED = "MsgTempFileDeleted";

        public const string COL_HEADER_APPLICATION_NAME = "ColHeaderApplicationName";

        public const string COL_HEADER_SELECT = "ColHeaderSelect";

        public const string BTN_DISABLE_PROGRAM = "BtnDisableProgram";

        public const string RECOM_STARTUP_PROG = "RecomStartupProg";

        public const string MSG_STARTUP_PROG_REMOVE_DIALOG = "MsgStartupProgRemoveDialog";

        public const string STARTUP_PROG_CAPTION = "StartupProgCaption";

        public const string BTN_VIRTUAL_MEMORY_AUTO = "BtnVirtualMemoryAuto";

        public const string VIRTUAL_MEMORY_STATUS_AUTO = "VirtualMemoryStatusAuto";

        public const string VIRTUAL_MEMORY_STATUS_MANUAL = "VirtualMemoryStatusManual";

        public const string RECOM_VIRTUAL_MEMORY = "RecomVirtualMemory";

        /// <summary>
        /// The EV_ prefix appears only in the field names. The values share the plain ColHeader
        /// prefix with the other column-header keys, so a new column-header value must not reuse
        /// any of these strings.
        /// </summary>
        public const string EV_COL_HEADER_SOURCE = "ColHeaderSource";
        public const string EV_COL_HEADER_MESSAGE = "ColHeaderMessage";
        public const string EV_COL_HEADER_DATETIME = "ColHeaderDateTime";

        public const string ERROR_MESSAGE = "ErrorMessage";

        public const string BRINOTIA_WARNING_MSG = "BrinoTiaWarningMsg";

        public const string BRINOTIA_WARNING_CAPTION = "BrinoTiaWarningCaption";

        #region SystemPropertyParser
        /// <summary>
        /// Labels for the system-properties view, grouped in this region apart from the task
        /// descriptions above.
        /// </summary>
        public const string SYSTEM_PROPERTIES_LONG_DESC = "SystemPropertiesLongDesc";

        public const string OPERATING_SYSTEM_LABEL = "OperatingSystemLabel";

        public const string OS_VERSION_LABEL = "OSVersionLabel";

        /// <summary>
        /// The field name keeps its trailing underscore, but the value has none.
        /// </summary>
        public const string SERVICE_PACK_LABEL_ = "ServicePackLabel";

        public const string PROCESSOR_LABEL = "ProcessorLabel";

        public const string PHYSICAL_MEMORY_LABEL = "PhysicalMemoryLabel";

        public const string SYSTEM_TYPE_LABEL = "SystemTypeLabel";

        public const string SYSTEM_PROPERTY_LABEL = "SystemPropertyLabel";

        public const string SYSTEM_PROPERTY_VALUE_LABEL = "SystemPropertyValueLabel";

        public const string MACHINE_NAME_LABEL = "MachineNameLabel";

        public const string SYSTEM_PROPERTIES_LABEL = "SystemPropertiesLabel";

        public const string FIND_SYSTEM_PROPERTIES_LABEL = "FindSystemPropertiesLabel";
        #endregion

        public const string SYSTEM_TASK_DESC = "SystemTaskDesc";

        /// <summary>
        /// The field name is abbreviated to REPRT, while the value spells out "Report".
        /// </summary>
        public const string STARTUP_PROGRAMS_REPRT_MSG = "StartupProgramsReportMsg";

        public const string LABEL_AGREE = "LabelAgree";

        public const string LABEL_DISAGREE = "LabelDisagree";

        /// <summary>
        /// The value has a single "p" in "Suport"; the field name does not show this, so look it up
        /// by the value.
        /// </summary>
        public const string PURCHASE_SUPPORT = "PurchaseSuportLabel";

        public const string TERMS_CONDITION_MSG = "TermsAndConditionMsg";

        public const string VIEW_TERMS_CONDITIONS = "TermsAndConditionViewMsg";

        public const string HISTORICAL_REPORTS = "HistoryReportsLabel";

        public const string SNO_LABEL = "SNOLabel";

        public const string REPORT_NAME_LABEL = "ReportNameLabel";

        public const string VIEW_LABEL = "ViewLabel";

        public const string NO_HISTORY_REPORTS_AVAILABLE_MSG = "NoHistoryReportsAvailableMsg";

        public const string VIEW_REPORT_MSG = "ViewReportMsg";

        public const string CREATION_DATE_MSG = "CreationDateMsg";

        public const string PROGRAM_LIST_LABEL = "ProgramListLabel";

        public const string UNABLE_TO_OPENING_REPORT = "UnableOpeningReport";

        public const string VIEW_LATEST_REPORT = "ViewLatestReport";

        public const string CLOSE_MSG = "CloseMsg";

        public const string REPORT_MSG = "ReportMsg";

        public const string CHANGE_LANGUAGE_LABEL = "ChangeLanguageLabel";

        /// <summary>
        /// The language keys hold bare language names rather than the Label or Msg suffix that most
        /// other values carry.
        /// </summary>
        public const string SPANISH_LANGUAGE = "Spanish";

        public const string PORTUGUESE_LANGUAGE = "Portuguese";
       
        public const string ANTIVIRUS_ACTIVE_STATE = "AntivirusProductStateActive";

        public const string ANTIVIRUS_INACTIVE_STATE = "AntivirusProductStateInActive";

        public const string TALNOLIX_REPORT_HEADER_LABEL = "TalnoLixReportHeaderLabel";

        /// <summary>
        /// The ForPage variants are separate keys from SelectTaskScreenTitle and SummaryTitle, so
        /// report pages and screens can carry different text.
        /// </summary>
        public const string SELECT_TASK_OPTION_REPORT_PAGE_TITLE = "SelectTaskScreenTitleForPage";

        public const string HEALTH_SUMMARY_REPORT_PAGE_TITLE = "HealthSummaryTitleForPage";

        /// <summary>
        /// A second, separate virtual-memory key; the trailing 2 is part of the value and does not
        /// replace VirtualMemoryCheck.
        /// </summary>
        public const string VIRTUAL_MEMORY_CHECK2 = "VirtualMemoryCheck2";

        public const string SECURITY_CHECK_FOR_HTML_REPORT = "SecurityCheckForHtmlReport";

        public const string TEMP_FILES_FOR_HTML_REPORT = "TemporaryFilesCheckForHtmlReport";

        public const string SYSTEM_TASK_DESC_FOR_HTML_REPORT = "SystemTaskDescForHtmlReport";

        public const string MSG_INSTALLED_FOR_HTML_REPORT = "MsgAntivirusInstalledForHtmlReport";

        public const string REPORT_OPENING_ERROR_MSG = "ReportOpeningErrorMsg";

        /// <summary>
        /// Status and severity label keys, a separate set from the green, yellow and red legend
        /// keys.
        /// </summary>
        public const string OK_LABEL = "OkLabel";

        public const string ALERT_LABEL = "AlertLabel";

        public const string FATAL_LABEL = "FatalLabel";

        public const string ERROR_LABEL = "ErrorLabel";

        public const string PERFORMANCE_LABEL = "PerformanceLabel";

        public const string NORMAL_LABEL = "NormalLabel";

        public const string WARNING_LABEL = "WarningLabel";

        public const string CRITICAL_LABEL = "CriticalLabel";
        
        /// <summary>
        /// Both hard-disk recommendation values spell "Recomdation", and the field names abbreviate
        /// it as RECOM.
        /// </summary>
        public const string HARD_DISK_RECOM_WARNING = "HardDiskRecomdationTextWarning";

        public const string HARD_DISK_RECOM_ERROR = "HardDiskRecomdationTextError";
        
        public const string EXPAND_ALL = "ExpandAllLabel";
        
        public const string COLLAPSED_ALL = "CollapsedAll";

        /// <summary>
        /// The value ends in a lowercase "label" and does not follow the ExpandAll and CollapsedAll
        /// naming, even though the field name does.
        /// </summary>
        public const string UNDEFINED_ALL = "Undefinedlabel";

        public const string LEGEND_GREEN_HTML_REPORT_LABEL = "LegendGreenLabelForHtmlReport";

        public const string LEGEND_RED_HTML_REPORT_LABEL = "LegendRedLabelForHtmlReport";

        public const string RESTORATION_POINT_CREATED_HTML_REPORT_LABEL = "RestorationPointCreatedLabelForHtmlReport";
        
        public const string HARD_DISK_CHECK_HTML_REPORT_LABEL = "HardDiskCheckLabelForHtmlReport";

        public const string CREATE_SYSTEM_RESTORATION_POINT = "CreateSystemRestorationPoint";

        public const string TOTAL_DRIVES_FOUND_IN_SYSTEM = "TotalDrivesFoundInSystemDesc";

        public const string EVENT_VIEWER_RESULT_MESSAGE = "EventViewerResultMessage";

        public const string ADMIN_CHECK_RESULT_MESSAGE = "AdministratorCheckResultMessage";

        public const string STARTUP_PROGRAM_LIST_MSG = "StartupProgramListMsg";

        public const string DRIVE_NAME = "DriveName";

        public const string DRIVE_FORMAT = "DriveFormat";

        public const string TOTAL_SIZE = "TotalDriveSize";

        public const string TOTAL_FREE_SIZE = "TotalFreeSize";

        /// <summary>
        /// NAME and STATUS carry very short, generic values, so a text source must not use "Name"
        /// or "Status" for any other entry.
        /// </summary>
        public const string NAME = "Name";

        public const string STATUS = "Status";

        public const string VIRTUAL_MEMORY_MANAGEMENT_AUTOMATIC = "VirtualMemoryManagementAuto";

        public const string VIRTUAL_MEMORY_MANAGEMENT_MANUAL = "VirtualMemoryManagementManual";

        public const string YES_LABEL = "YesLabel";

        public const string NO_LABEL = "NoLabel";

        /// <summary>
        /// Despite looking like an exception type name, the value is only a text key like the
        /// others.
        /// </summary>
        public const string GENERIC_EXCP = "GenericServiceException";


    }
}
