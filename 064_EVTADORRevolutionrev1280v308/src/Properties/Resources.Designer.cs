namespace EVTADOR.Revolution.rev1280.v308.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // This class was auto-generated with the StronglyTypedResourceBuilder
    // class via a tool like ResGen or Visual Studio.
    // To add or remove a member, edit your .ResX file then rerun ResGen
    // with the /str option, or rebuild your VS project.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EVTADOR.Revolution.rev1280.v308.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string AnalogOut_GetPrintData_Alias {
            get {
                return ResourceManager.GetString("AnalogOut_GetPrintData_Alias", resourceCulture);
            }
        }
        
        internal static string AnalogOut_GetPrintData_Analog_Output {
            get {
                return ResourceManager.GetString("AnalogOut_GetPrintData_Analog_Output", resourceCulture);
            }
        }
        
        internal static string AnalogOut_GetPrintData_Error_Action {
            get {
                return ResourceManager.GetString("AnalogOut_GetPrintData_Error_Action", resourceCulture);
            }
        }
        
        internal static string AnalogOut_GetPrintData_Maximum_Tracked {
            get {
                return ResourceManager.GetString("AnalogOut_GetPrintData_Maximum_Tracked", resourceCulture);
            }
        }
        
        internal static string AnalogOut_GetPrintData_Minimum_Tracked {
            get {
                return ResourceManager.GetString("AnalogOut_GetPrintData_Minimum_Tracked", resourceCulture);
            }
        }
        
        internal static string AnalogOut_GetPrintData_Mode {
            get {
                return ResourceManager.GetString("AnalogOut_GetPrintData_Mode", resourceCulture);
            }
        }
        
        internal static string AnalogOut_GetPrintData_Source {
            get {
                return ResourceManager.GetString("AnalogOut_GetPrintData_Source", resourceCulture);
            }
        }
        
        internal static string AnalogOutCollection_GetImportConfig____Analog_Output_Aliases {
            get {
                return ResourceManager.GetString("AnalogOutCollection_GetImportConfig____Analog_Output_Aliases", resourceCulture);
            }
        }
        
        internal static string AnalogOutCollection_GetPrintData_Analog_Out_Configuration {
            get {
                return ResourceManager.GetString("AnalogOutCollection_GetPrintData_Analog_Out_Configuration", resourceCulture);
            }
        }
        
        internal static string BargraphWidget_DataSourceChanged_Current_Setpoint {
            get {
                return ResourceManager.GetString("BargraphWidget_DataSourceChanged_Current_Setpoint", resourceCulture);
            }
        }
        
        internal static string BargraphWidget_DataSourceChanged_Displayed {
            get {
                return ResourceManager.GetString("BargraphWidget_DataSourceChanged_Displayed", resourceCulture);
            }
        }
        
        internal static string BargraphWidget_DataSourceChanged_Gross {
            get {
                return ResourceManager.GetString("BargraphWidget_DataSourceChanged_Gross", resourceCulture);
            }
        }
        
        internal static string BargraphWidget_DataSourceChanged_Net {
            get {
                return ResourceManager.GetString("BargraphWidget_DataSourceChanged_Net", resourceCulture);
            }
        }
        
        internal static string BargraphWidget_DataSourceChanged_None {
            get {
                return ResourceManager.GetString("BargraphWidget_DataSourceChanged_None", resourceCulture);
            }
        }
        
        internal static string BargraphWidget_DataSourceChanged_Setpoint_Number__0_ {
            get {
                return ResourceManager.GetString("BargraphWidget_DataSourceChanged_Setpoint_Number__0_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Chart {
            get {
                object obj = ResourceManager.GetObject("Chart", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string CommPort_GetPrintData_Address {
            get {
                return ResourceManager.GetString("CommPort_GetPrintData_Address", resourceCulture);
            }
        }
        
        internal static string CommPort_GetPrintData_Alias {
            get {
                return ResourceManager.GetString("CommPort_GetPrintData_Alias", resourceCulture);
            }
        }
        
        internal static string CommPort_GetPrintData_Baud_Rate {
            get {
                return ResourceManager.GetString("CommPort_GetPrintData_Baud_Rate", resourceCulture);
            }
        }
        
        internal static string CommPort_GetPrintData_Comm_Port {
            get {
                return ResourceManager.GetString("CommPort_GetPrintData_Comm_Port", resourceCulture);
            }
        }
        
        internal static string CommPort_GetPrintData_Data_Bits {
            get {
                return ResourceManager.GetString("CommPort_GetPrintData_Data_Bits", resourceCulture);
            }
        }
        
        internal static string CommPort_GetPrintData_Duplex {
            get {
                return ResourceManager.GetString("CommPort_GetPrintData_Duplex", resourceCulture);
            }
        }
        
        internal static string CommPort_GetPrintData_Echo {
            get {
                return ResourceManager.GetString("CommPort_GetPrintData_Echo", resourceCulture);
            }
        }
        
        internal static string CommPort_GetPrintData_End_of_Line_Delay {
            get {
                return ResourceManager.GetString("CommPort_GetPrintData_End_of_Line_Delay", resourceCulture);
            }
        }
        
        internal static string CommPort_GetPrintData_Handshaking {
            get {
                return ResourceManager.GetString("CommPort_GetPrintData_Handshaking", resourceCulture);
            }
        }
        
        internal static string CommPort_GetPrintData_Input_Type {
            get {
                return ResourceManager.GetString("CommPort_GetPrintData_Input_Type", resourceCulture);
            }
        }
        
        internal static string CommPort_GetPrintData_Cyledex_Update {
            get {
                return ResourceManager.GetString("CommPort_GetPrintData_Cyledex_Update", resourceCulture);
            }
        }
        
        internal static string CommPort_GetPrintData_Port_Type {
            get {
                return ResourceManager.GetString("CommPort_GetPrintData_Port_Type", resourceCulture);
            }
        }
        
        internal static string CommPort_GetPrintData_Response {
            get {
                return ResourceManager.GetString("CommPort_GetPrintData_Response", resourceCulture);
            }
        }
        
        internal static string CommPort_GetPrintData_Stop_Bits {
            get {
                return ResourceManager.GetString("CommPort_GetPrintData_Stop_Bits", resourceCulture);
            }
        }
        
        internal static string CommPort_GetPrintData_Termination {
            get {
                return ResourceManager.GetString("CommPort_GetPrintData_Termination", resourceCulture);
            }
        }
        
        internal static string CommPortCollection_GetImportConfig____Serial_Port_Aliases_0_ {
            get {
                return ResourceManager.GetString("CommPortCollection_GetImportConfig____Serial_Port_Aliases_0_", resourceCulture);
            }
        }
        
        internal static string CommPortCollection_GetPrintData__0_Comm_Port_Configuration_1_ {
            get {
                return ResourceManager.GetString("CommPortCollection_GetPrintData__0_Comm_Port_Configuration_1_", resourceCulture);
            }
        }
        
        internal static string CustomParameters_GetPrintData__0_Custom_Parameters_1_ {
            get {
                return ResourceManager.GetString("CustomParameters_GetPrintData__0_Custom_Parameters_1_", resourceCulture);
            }
        }
        
        internal static string Database_GetPrintData_Onboard_Database_Configuration {
            get {
                return ResourceManager.GetString("Database_GetPrintData_Onboard_Database_Configuration", resourceCulture);
            }
        }
        
        internal static string Database_Load920File_Database_920i_Import {
            get {
                return ResourceManager.GetString("Database_Load920File_Database_920i_Import", resourceCulture);
            }
        }
        
        internal static string Database_Load920File_Import_Truck_Database_ {
            get {
                return ResourceManager.GetString("Database_Load920File_Import_Truck_Database_", resourceCulture);
            }
        }
        
        internal static string DatabaseCollection_GetImportConfig____Database_Type_Definitions_and_Field_Aliases {
            get {
                return ResourceManager.GetString("DatabaseCollection_GetImportConfig____Database_Type_Definitions_and_Field_Aliases", resourceCulture);
            }
        }
        
        internal static string DatabaseCollection_GetPrintData_Database_Configuration {
            get {
                return ResourceManager.GetString("DatabaseCollection_GetPrintData_Database_Configuration", resourceCulture);
            }
        }
        
        internal static string DatabaseConfigForm__tableName_TextChanged_Invalid_Table_Name {
            get {
                return ResourceManager.GetString("DatabaseConfigForm__tableName_TextChanged_Invalid_Table_Name", resourceCulture);
            }
        }
        
        internal static string DatabaseConfigForm_addButton_Click_Database_can_only_contain_up_to_100_Fields {
            get {
                return ResourceManager.GetString("DatabaseConfigForm_addButton_Click_Database_can_only_contain_up_to_100_Fields", resourceCulture);
            }
        }
        
        internal static string DatabaseDataControl_ClearAll_ {
            get {
                return ResourceManager.GetString("DatabaseDataControl_ClearAll_", resourceCulture);
            }
        }
        
        internal static string DatabaseDataControl_ClearAll_Database_Clear {
            get {
                return ResourceManager.GetString("DatabaseDataControl_ClearAll_Database_Clear", resourceCulture);
            }
        }
        
        internal static string DatabaseDataControl_ClearAll_Please_connect_to_the_Indicator_to_perform_this_action_ {
            get {
                return ResourceManager.GetString("DatabaseDataControl_ClearAll_Please_connect_to_the_Indicator_to_perform_this_action_", resourceCulture);
            }
        }
        
        internal static string DatabaseDataControl_ClearAll_The_database_table_was_cleared_successfully_ {
            get {
                return ResourceManager.GetString("DatabaseDataControl_ClearAll_The_database_table_was_cleared_successfully_", resourceCulture);
            }
        }
        
        internal static string DatabaseDataControl_ClearAll_There_was_an_error_clearing_the_databases {
            get {
                return ResourceManager.GetString("DatabaseDataControl_ClearAll_There_was_an_error_clearing_the_databases", resourceCulture);
            }
        }
        
        internal static string DatabaseDataControl_DatabaseDataControl_Clear_All {
            get {
                return ResourceManager.GetString("DatabaseDataControl_DatabaseDataControl_Clear_All", resourceCulture);
            }
        }
        
        internal static string DatabaseDataControl_DatabaseDataControl_Clear_Table {
            get {
                return ResourceManager.GetString("DatabaseDataControl_DatabaseDataControl_Clear_Table", resourceCulture);
            }
        }
        
        internal static string DatabaseDataControl_DatabaseDataControl_Download {
            get {
                return ResourceManager.GetString("DatabaseDataControl_DatabaseDataControl_Download", resourceCulture);
            }
        }
        
        internal static string DatabaseDataControl_DatabaseDataControl_Export {
            get {
                return ResourceManager.GetString("DatabaseDataControl_DatabaseDataControl_Export", resourceCulture);
            }
        }
        
        internal static string DatabaseDataControl_DatabaseDataControl_Import {
            get {
                return ResourceManager.GetString("DatabaseDataControl_DatabaseDataControl_Import", resourceCulture);
            }
        }
        
        internal static string DatabaseDataControl_DatabaseDataControl_Upload {
            get {
                return ResourceManager.GetString("DatabaseDataControl_DatabaseDataControl_Upload", resourceCulture);
            }
        }
        
        internal static string DatabaseDataControl_DownloadTable_There_was_an_error_downloading_the_databases_ {
            get {
                return ResourceManager.GetString("DatabaseDataControl_DownloadTable_There_was_an_error_downloading_the_databases_", resourceCulture);
            }
        }
        
        internal static string DatabaseDataControl_ExportTable_Export_Error {
            get {
                return ResourceManager.GetString("DatabaseDataControl_ExportTable_Export_Error", resourceCulture);
            }
        }
        
        internal static string DatabaseDataControl_ExportTable_Export_Successful {
            get {
                return ResourceManager.GetString("DatabaseDataControl_ExportTable_Export_Successful", resourceCulture);
            }
        }
        
        internal static string DatabaseDataControl_ImportTable__1280i_Database_Files____db______db_Text_Files____txt______txt {
            get {
                return ResourceManager.GetString("DatabaseDataControl_ImportTable__1280i_Database_Files____db______db_Text_Files____txt" +
                        "______txt", resourceCulture);
            }
        }
        
        internal static string DatabaseDataControl_InitControls_Onboard_Database {
            get {
                return ResourceManager.GetString("DatabaseDataControl_InitControls_Onboard_Database", resourceCulture);
            }
        }
        
        internal static string DatabaseDataControl_UploadTable_There_was_an_error_uploading_the_databases {
            get {
                return ResourceManager.GetString("DatabaseDataControl_UploadTable_There_was_an_error_uploading_the_databases", resourceCulture);
            }
        }
        
        internal static string DatabaseSchemaControl_DatabaseSchemaControl_Add_Table {
            get {
                return ResourceManager.GetString("DatabaseSchemaControl_DatabaseSchemaControl_Add_Table", resourceCulture);
            }
        }
        
        internal static string DatabaseSchemaControl_DatabaseSchemaControl_Delete_Table {
            get {
                return ResourceManager.GetString("DatabaseSchemaControl_DatabaseSchemaControl_Delete_Table", resourceCulture);
            }
        }
        
        internal static string DatabaseSchemaControl_DatabaseSchemaControl_Edit_Table {
            get {
                return ResourceManager.GetString("DatabaseSchemaControl_DatabaseSchemaControl_Edit_Table", resourceCulture);
            }
        }
        
        internal static string DatabaseSchemaControl_InitControls_Onboard_Database {
            get {
                return ResourceManager.GetString("DatabaseSchemaControl_InitControls_Onboard_Database", resourceCulture);
            }
        }
        
        internal static string DiagnosticsControl_Load1280DeviceData_Automatic_Backlight_Control {
            get {
                return ResourceManager.GetString("DiagnosticsControl_Load1280DeviceData_Automatic_Backlight_Control", resourceCulture);
            }
        }
        
        internal static string DiagnosticsControl_Load1280DeviceData_AutoUpdate_Enable_Value {
            get {
                return ResourceManager.GetString("DiagnosticsControl_Load1280DeviceData_AutoUpdate_Enable_Value", resourceCulture);
            }
        }
        
        internal static string DiagnosticsControl_Load1280DeviceData_Email_Account_Name {
            get {
                return ResourceManager.GetString("DiagnosticsControl_Load1280DeviceData_Email_Account_Name", resourceCulture);
            }
        }
        
        internal static string DiagnosticsControl_Load1280DeviceData_Email_Account_Password {
            get {
                return ResourceManager.GetString("DiagnosticsControl_Load1280DeviceData_Email_Account_Password", resourceCulture);
            }
        }
        
        internal static string DiagnosticsControl_Load1280DeviceData_Email_Default_From_Address {
            get {
                return ResourceManager.GetString("DiagnosticsControl_Load1280DeviceData_Email_Default_From_Address", resourceCulture);
            }
        }
        
        internal static string DiagnosticsControl_Load1280DeviceData_Email_Default_Subject {
            get {
                return ResourceManager.GetString("DiagnosticsControl_Load1280DeviceData_Email_Default_Subject", resourceCulture);
            }
        }
        
        internal static string DiagnosticsControl_Load1280DeviceData_Email_Default_To_Address {
            get {
                return ResourceManager.GetString("DiagnosticsControl_Load1280DeviceData_Email_Default_To_Address", resourceCulture);
            }
        }
        
        internal static string DiagnosticsControl_Load1280DeviceData_Email_Enable_Notification {
            get {
                return ResourceManager.GetString("DiagnosticsControl_Load1280DeviceData_Email_Enable_Notification", resourceCulture);
            }
        }
        
        internal static string DiagnosticsControl_Load1280DeviceData_Email_Enable_SSL {
            get {
                return ResourceManager.GetString("DiagnosticsControl_Load1280DeviceData_Email_Enable_SSL", resourceCulture);
            }
        }
        
        internal static string DiagnosticsControl_Load1280DeviceData_Email_Server_Address {
            get {
                return ResourceManager.GetString("DiagnosticsControl_Load1280DeviceData_Email_Server_Address", resourceCulture);
            }
        }
        
        internal static string DiagnosticsControl_Load1280DeviceData_Email_Server_Port {
            get {
                return ResourceManager.GetString("DiagnosticsControl_Load1280DeviceData_Email_Server_Port", resourceCulture);
            }
        }
        
        internal static string DiagnosticsControl_Load1280DeviceData_Manual_Backlight_Value {
            get {
                return ResourceManager.GetString("DiagnosticsControl_Load1280DeviceData_Manual_Backlight_Value", resourceCulture);
            }
        }
        
        internal static string DigIoControl_LoadControls_Alias {
            get {
                return ResourceManager.GetString("DigIoControl_LoadControls_Alias", resourceCulture);
            }
        }
        
        internal static string DigIoControl_LoadControls_DIO__onboard {
            get {
                return ResourceManager.GetString("DigIoControl_LoadControls_DIO__onboard", resourceCulture);
            }
        }
        
        internal static string DigIoControl_LoadControls_DIO__Slot {
            get {
                return ResourceManager.GetString("DigIoControl_LoadControls_DIO__Slot", resourceCulture);
            }
        }
        
        internal static string DigIoControl_ToIndicator_An_error_occurred_when_attempting_to_communicate_with_the_device__Check_the_connection_and_try_again_ {
            get {
                return ResourceManager.GetString("DigIoControl_ToIndicator_An_error_occurred_when_attempting_to_communicate_with_the_d" +
                        "evice__Check_the_connection_and_try_again_", resourceCulture);
            }
        }
        
        internal static string DigitalIoCollection_GetImportConfig____Digital_I_O_Aliases {
            get {
                return ResourceManager.GetString("DigitalIoCollection_GetImportConfig____Digital_I_O_Aliases", resourceCulture);
            }
        }
        
        internal static string DigitalIoCollection_GetPrintData_Digital_I_O_Configuration {
            get {
                return ResourceManager.GetString("DigitalIoCollection_GetPrintData_Digital_I_O_Configuration", resourceCulture);
            }
        }
        
        internal static string DisplayControl_DisplayControl_CopyAll_Widget {
            get {
                return ResourceManager.GetString("DisplayControl_DisplayControl_CopyAll_Widget", resourceCulture);
            }
        }
        
        internal static string DisplayControl_DisplayControl_Delete_Widget {
            get {
                return ResourceManager.GetString("DisplayControl_DisplayControl_Delete_Widget", resourceCulture);
            }
        }
        
        internal static string DisplayControl_DisplayControl_PasteAll_Widget {
            get {
                return ResourceManager.GetString("DisplayControl_DisplayControl_PasteAll_Widget", resourceCulture);
            }
        }
        
        internal static string DisplayControl_DisplayControl_Resize_Screen {
            get {
                return ResourceManager.GetString("DisplayControl_DisplayControl_Resize_Screen", resourceCulture);
            }
        }
        
        internal static string DisplayControl_DisplayControl_Resize_Screen_12_7 {
            get {
                return ResourceManager.GetString("DisplayControl_DisplayControl_Resize_Screen_12_7", resourceCulture);
            }
        }
        
        internal static string DisplayControl_DisplayControl_Toggle_Crosshair {
            get {
                return ResourceManager.GetString("DisplayControl_DisplayControl_Toggle_Crosshair", resourceCulture);
            }
        }
        
        internal static string DisplayControl_DrawDisplayEditor_Error_Message_1 {
            get {
                return ResourceManager.GetString("DisplayControl_DrawDisplayEditor_Error_Message_1", resourceCulture);
            }
        }
        
        internal static string DisplayControl_DrawDisplayEditor_Error_Message_2 {
            get {
                return ResourceManager.GetString("DisplayControl_DrawDisplayEditor_Error_Message_2", resourceCulture);
            }
        }
        
        internal static string DisplayControl_DrawDisplayEditor_Softkey1 {
            get {
                return ResourceManager.GetString("DisplayControl_DrawDisplayEditor_Softkey1", resourceCulture);
            }
        }
        
        internal static string DisplayControl_DrawDisplayEditor_Softkey2 {
            get {
                return ResourceManager.GetString("DisplayControl_DrawDisplayEditor_Softkey2", resourceCulture);
            }
        }
        
        internal static string DisplayControl_DrawDisplayEditor_Softkey3 {
            get {
                return ResourceManager.GetString("DisplayControl_DrawDisplayEditor_Softkey3", resourceCulture);
            }
        }
        
        internal static string DisplayControl_DrawDisplayEditor_Softkey4 {
            get {
                return ResourceManager.GetString("DisplayControl_DrawDisplayEditor_Softkey4", resourceCulture);
            }
        }
        
        internal static string DisplayControl_DrawDisplayEditor_Softkey5 {
            get {
                return ResourceManager.GetString("DisplayControl_DrawDisplayEditor_Softkey5", resourceCulture);
            }
        }
        
        internal static string DisplayControl_DrawDisplayEditor_User_Prompt_Line_1 {
            get {
                return ResourceManager.GetString("DisplayControl_DrawDisplayEditor_User_Prompt_Line_1", resourceCulture);
            }
        }
        
        internal static string DisplayControl_DrawDisplayEditor_User_Prompt_Line_2 {
            get {
                return ResourceManager.GetString("DisplayControl_DrawDisplayEditor_User_Prompt_Line_2", resourceCulture);
            }
        }
        
        internal static string DisplayControl_LoadScreenList_Screen__0_ {
            get {
                return ResourceManager.GetString("DisplayControl_LoadScreenList_Screen__0_", resourceCulture);
            }
        }
        
        internal static string DisplayControl_LoadWidgetList_Bargraph_Widget {
            get {
                return ResourceManager.GetString("DisplayControl_LoadWidgetList_Bargraph_Widget", resourceCulture);
            }
        }
        
        internal static string DisplayControl_LoadWidgetList_Bitmap_Widget {
            get {
                return ResourceManager.GetString("DisplayControl_LoadWidgetList_Bitmap_Widget", resourceCulture);
            }
        }
        
        internal static string DisplayControl_LoadWidgetList_Image_Widget {
            get {
                return ResourceManager.GetString("DisplayControl_LoadWidgetList_Image_Widget", resourceCulture);
            }
        }
        
        internal static string DisplayControl_LoadWidgetList_Label_Widget {
            get {
                return ResourceManager.GetString("DisplayControl_LoadWidgetList_Label_Widget", resourceCulture);
            }
        }
        
        internal static string DisplayControl_LoadWidgetList_Scale_Widget {
            get {
                return ResourceManager.GetString("DisplayControl_LoadWidgetList_Scale_Widget", resourceCulture);
            }
        }
        
        internal static string DisplayControl_LoadWidgetList_Symbol_Widget {
            get {
                return ResourceManager.GetString("DisplayControl_LoadWidgetList_Symbol_Widget", resourceCulture);
            }
        }
        
        internal static string DownloadForm_chkDatabaseTables_CheckedChanged_Revolution___Download_Warning {
            get {
                return ResourceManager.GetString("DownloadForm_chkDatabaseTables_CheckedChanged_Revolution___Download_Warning", resourceCulture);
            }
        }
        
        internal static string DownloadForm_chkDatabaseTables_database_overwrite_warning {
            get {
                return ResourceManager.GetString("DownloadForm_chkDatabaseTables_database_overwrite_warning", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_A_critical_error_occurred_while_downloading_the_configuration_data_ {
            get {
                return ResourceManager.GetString("DownloadForm_Download_A_critical_error_occurred_while_downloading_the_configuration_" +
                        "data_", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_Download_Complete {
            get {
                return ResourceManager.GetString("DownloadForm_Download_Download_Complete", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_Download_Error {
            get {
                return ResourceManager.GetString("DownloadForm_Download_Download_Error", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_Download_Error___Analog_data_ {
            get {
                return ResourceManager.GetString("DownloadForm_Download_Download_Error___Analog_data_", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_Download_Error___Calibration_data__0__ {
            get {
                return ResourceManager.GetString("DownloadForm_Download_Download_Error___Calibration_data__0__", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_Download_Error___Comm_Port_data_ {
            get {
                return ResourceManager.GetString("DownloadForm_Download_Download_Error___Comm_Port_data_", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_Download_Error___Database_data_ {
            get {
                return ResourceManager.GetString("DownloadForm_Download_Download_Error___Database_data_", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_Download_Error___Digital_I_O_data_ {
            get {
                return ResourceManager.GetString("DownloadForm_Download_Download_Error___Digital_I_O_data_", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_Download_Error___Fieldbus_Data_ {
            get {
                return ResourceManager.GetString("DownloadForm_Download_Download_Error___Fieldbus_Data_", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_Download_Error___General_data_ {
            get {
                return ResourceManager.GetString("DownloadForm_Download_Download_Error___General_data_", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_Download_Error___Networking_data_ {
            get {
                return ResourceManager.GetString("DownloadForm_Download_Download_Error___Networking_data_", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_Download_Error___Program_File_ {
            get {
                return ResourceManager.GetString("DownloadForm_Download_Download_Error___Program_File_", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_Download_Error___Scale_data_ {
            get {
                return ResourceManager.GetString("DownloadForm_Download_Download_Error___Scale_data_", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_Download_Error___Setpoints_data_ {
            get {
                return ResourceManager.GetString("DownloadForm_Download_Download_Error___Setpoints_data_", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_Download_Error___SystemSettings_Data_ {
            get {
                return ResourceManager.GetString("DownloadForm_Download_Download_Error___SystemSettings_Data_", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_Download_Error___Ticket_Formats_ {
            get {
                return ResourceManager.GetString("DownloadForm_Download_Download_Error___Ticket_Formats_", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_Download_Error___Widgets_ {
            get {
                return ResourceManager.GetString("DownloadForm_Download_Download_Error___Widgets_", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_Download_Error__Stream_Formats_ {
            get {
                return ResourceManager.GetString("DownloadForm_Download_Download_Error__Stream_Formats_", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_Please_place_the_indicator_into_configuration_mode_to_continue_ {
            get {
                return ResourceManager.GetString("DownloadForm_Download_Please_place_the_indicator_into_configuration_mode_to_continue_", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_Please_select_a_section_to_download_ {
            get {
                return ResourceManager.GetString("DownloadForm_Download_Please_select_a_section_to_download_", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_Sending_Analog_Output_parameters {
            get {
                return ResourceManager.GetString("DownloadForm_Download_Sending_Analog_Output_parameters", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_Sending_Calibration_data {
            get {
                return ResourceManager.GetString("DownloadForm_Download_Sending_Calibration_data", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_Sending_Comm_Port_parameters {
            get {
                return ResourceManager.GetString("DownloadForm_Download_Sending_Comm_Port_parameters", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_Sending_Databases {
            get {
                return ResourceManager.GetString("DownloadForm_Download_Sending_Databases", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_Sending_Digital_I_O_parameters {
            get {
                return ResourceManager.GetString("DownloadForm_Download_Sending_Digital_I_O_parameters", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_Sending_Fieldbus_parameters {
            get {
                return ResourceManager.GetString("DownloadForm_Download_Sending_Fieldbus_parameters", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_Sending_Networking_parameters {
            get {
                return ResourceManager.GetString("DownloadForm_Download_Sending_Networking_parameters", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_Sending_Program_File {
            get {
                return ResourceManager.GetString("DownloadForm_Download_Sending_Program_File", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_Sending_Program_parameters {
            get {
                return ResourceManager.GetString("DownloadForm_Download_Sending_Program_parameters", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_Sending_Scale_parameters {
            get {
                return ResourceManager.GetString("DownloadForm_Download_Sending_Scale_parameters", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_Sending_Setpoints {
            get {
                return ResourceManager.GetString("DownloadForm_Download_Sending_Setpoints", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_Sending_Stream_Formats {
            get {
                return ResourceManager.GetString("DownloadForm_Download_Sending_Stream_Formats", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_Sending_SystemSettings_parameters {
            get {
                return ResourceManager.GetString("DownloadForm_Download_Sending_SystemSettings_parameters", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_Sending_Ticket_Formats {
            get {
                return ResourceManager.GetString("DownloadForm_Download_Sending_Ticket_Formats", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_Sending_Widgets {
            get {
                return ResourceManager.GetString("DownloadForm_Download_Sending_Widgets", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Download_User_Aborted {
            get {
                return ResourceManager.GetString("DownloadForm_Download_User_Aborted", resourceCulture);
            }
        }
        
        internal static string DownloadForm_OnCommRetry__0____Retry___1__ {
            get {
                return ResourceManager.GetString("DownloadForm_OnCommRetry__0____Retry___1__", resourceCulture);
            }
        }
        
        internal static string DownloadForm_selectFileButton_Click__1280_Program_File____cod____cod {
            get {
                return ResourceManager.GetString("DownloadForm_selectFileButton_Click__1280_Program_File____cod____cod", resourceCulture);
            }
        }
        
        internal static string DownloadForm_selectFileButton_Click_Select_1280_Program_File {
            get {
                return ResourceManager.GetString("DownloadForm_selectFileButton_Click_Select_1280_Program_File", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetImportConfig____Ethernet_Communication_Aliases_0_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetImportConfig____Ethernet_Communication_Aliases_0_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData__0_Ethernet_TCP_IP_1_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData__0_Ethernet_TCP_IP_1_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Client_1_Alias_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Client_1_Alias_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Client_1_Disconnect_Time_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Client_1_Disconnect_Time_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Client_1_Echo_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Client_1_Echo_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Client_1_End_Of_Line_Delay_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Client_1_End_Of_Line_Delay_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Client_1_Input_Type_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Client_1_Input_Type_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Client_1_Cyledex2_Update_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Client_1_Cyledex2_Update_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Client_1_Remote_Address_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Client_1_Remote_Address_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Client_1_Remote_Port_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Client_1_Remote_Port_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Client_1_Response_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Client_1_Response_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Client_1_Termin_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Client_1_Termin_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Client_2_Alias_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Client_2_Alias_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Client_2_Disconnect_Time_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Client_2_Disconnect_Time_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Client_2_Echo_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Client_2_Echo_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Client_2_End_Of_Line_Delay_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Client_2_End_Of_Line_Delay_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Client_2_Input_Type_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Client_2_Input_Type_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Client_2_Cyledex2_Update_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Client_2_Cyledex2_Update_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Client_2_Remote_Address_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Client_2_Remote_Address_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Client_2_Remote_Port_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Client_2_Remote_Port_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Client_2_Response_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Client_2_Response_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Client_2_Termin_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Client_2_Termin_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Client_3_Alias_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Client_3_Alias_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Client_3_Disconnect_Time_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Client_3_Disconnect_Time_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Client_3_Echo_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Client_3_Echo_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Client_3_End_Of_Line_Delay_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Client_3_End_Of_Line_Delay_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Client_3_Input_Type_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Client_3_Input_Type_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Client_3_Cyledex2_Update_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Client_3_Cyledex2_Update_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Client_3_Remote_Address_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Client_3_Remote_Address_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Client_3_Remote_Port_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Client_3_Remote_Port_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Client_3_Response_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Client_3_Response_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Client_3_Termin_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Client_3_Termin_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Server_Alias_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Server_Alias_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Server_Echo_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Server_Echo_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Server_Enabled_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Server_Enabled_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Server_Input_Type_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Server_Input_Type_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Server_Port_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Server_Port_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Server_Response_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Server_Response_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_TCP_Server_Termin_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_TCP_Server_Termin_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_UDP_Server_Alias_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_UDP_Server_Alias_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_UDP_Server_Port_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_UDP_Server_Port_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_UDP_Server_Termin_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_UDP_Server_Termin_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_Wifi_Default_Gateway_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_Wifi_Default_Gateway_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_Wifi_DHCP_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_Wifi_DHCP_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_WiFi_Enabled_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_WiFi_Enabled_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_Wifi_Encryption_Type_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_Wifi_Encryption_Type_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_Wifi_IP_Address_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_Wifi_IP_Address_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_Wifi_Mac_Address_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_Wifi_Mac_Address_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_Wifi_Network_Type_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_Wifi_Network_Type_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_Wifi_Primary_DNS_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_Wifi_Primary_DNS_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_Wifi_Secondary_DNS_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_Wifi_Secondary_DNS_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_Wifi_Security_Key_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_Wifi_Security_Key_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_Wifi_Security_Type_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_Wifi_Security_Type_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_Wifi_SSID_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_Wifi_SSID_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_Wifi_Subnet_Mark_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_Wifi_Subnet_Mark_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_Wired_Default_Gateway_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_Wired_Default_Gateway_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_Wired_DHCP_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_Wired_DHCP_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_Wired_Enabled_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_Wired_Enabled_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_Wired_IP_Address_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_Wired_IP_Address_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_Wired_Mac_Address_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_Wired_Mac_Address_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_Wired_Primary_DNS_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_Wired_Primary_DNS_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_Wired_Secondary_DNS_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_Wired_Secondary_DNS_0__1__2_", resourceCulture);
            }
        }
        
        internal static string EthernetTcpData_GetPrintData_Wired_Subnet_Mark_0__1__2_ {
            get {
                return ResourceManager.GetString("EthernetTcpData_GetPrintData_Wired_Subnet_Mark_0__1__2_", resourceCulture);
            }
        }
        
        internal static string Fieldbus_GetPrintData__0_Fieldbus__1__2_ {
            get {
                return ResourceManager.GetString("Fieldbus_GetPrintData__0_Fieldbus__1__2_", resourceCulture);
            }
        }
        
        internal static string Fieldbus_GetPrintData_Byte_Swap_0__1__2_ {
            get {
                return ResourceManager.GetString("Fieldbus_GetPrintData_Byte_Swap_0__1__2_", resourceCulture);
            }
        }
        
        internal static string Fieldbus_GetPrintData_Data_Format_0__1__2_ {
            get {
                return ResourceManager.GetString("Fieldbus_GetPrintData_Data_Format_0__1__2_", resourceCulture);
            }
        }
        
        internal static string Fieldbus_GetPrintData_DeviceNet_Address_0__1__2_ {
            get {
                return ResourceManager.GetString("Fieldbus_GetPrintData_DeviceNet_Address_0__1__2_", resourceCulture);
            }
        }
        
        internal static string Fieldbus_GetPrintData_Profibus_Address_0__1__2_ {
            get {
                return ResourceManager.GetString("Fieldbus_GetPrintData_Profibus_Address_0__1__2_", resourceCulture);
            }
        }
        
        internal static string Fieldbus_GetPrintData_Size_0__1__2_ {
            get {
                return ResourceManager.GetString("Fieldbus_GetPrintData_Size_0__1__2_", resourceCulture);
            }
        }
        
        internal static string FieldbusCollection_GetPrintData_Fieldbus_Configuration {
            get {
                return ResourceManager.GetString("FieldbusCollection_GetPrintData_Fieldbus_Configuration", resourceCulture);
            }
        }
        
        internal static string FieldbusControl_InitControls_Fieldbus_Card__0_ {
            get {
                return ResourceManager.GetString("FieldbusControl_InitControls_Fieldbus_Card__0_", resourceCulture);
            }
        }
        
        internal static string GeneralData_GetPrintData_Consecutive_Number_0__1__2_ {
            get {
                return ResourceManager.GetString("GeneralData_GetPrintData_Consecutive_Number_0__1__2_", resourceCulture);
            }
        }
        
        internal static string GeneralData_GetPrintData_Consecutive_Number_Start_0__1__2_ {
            get {
                return ResourceManager.GetString("GeneralData_GetPrintData_Consecutive_Number_Start_0__1__2_", resourceCulture);
            }
        }
        
        internal static string GeneralData_GetPrintData_Decimal_Format_0__1__2_ {
            get {
                return ResourceManager.GetString("GeneralData_GetPrintData_Decimal_Format_0__1__2_", resourceCulture);
            }
        }
        
        internal static string GeneralData_GetPrintData_Default_Language_0__1__2_ {
            get {
                return ResourceManager.GetString("GeneralData_GetPrintData_Default_Language_0__1__2_", resourceCulture);
            }
        }
        
        internal static string GeneralData_GetPrintData_Keyboard_Lock_0__1__2_ {
            get {
                return ResourceManager.GetString("GeneralData_GetPrintData_Keyboard_Lock_0__1__2_", resourceCulture);
            }
        }
        
        internal static string GeneralData_GetPrintData_Local_Remote_Server_Address_0__1__2_ {
            get {
                return ResourceManager.GetString("GeneralData_GetPrintData_Local_Remote_Server_Address_0__1__2_", resourceCulture);
            }
        }
        
        internal static string GeneralData_GetPrintData_Regulatory_Mode_0__1__2_ {
            get {
                return ResourceManager.GetString("GeneralData_GetPrintData_Regulatory_Mode_0__1__2_", resourceCulture);
            }
        }
        
        internal static string GeneralData_GetPrintData_Time_Seperator_0__1__2_ {
            get {
                return ResourceManager.GetString("GeneralData_GetPrintData_Time_Seperator_0__1__2_", resourceCulture);
            }
        }
        
        internal static string GeneralData_GetPrintData_Unit_ID_0__1__2_ {
            get {
                return ResourceManager.GetString("GeneralData_GetPrintData_Unit_ID_0__1__2_", resourceCulture);
            }
        }
        
        internal static string GeneralData_GetPrintData_Zero_Keyboard_Lock_0__1__2_ {
            get {
                return ResourceManager.GetString("GeneralData_GetPrintData_Zero_Keyboard_Lock_0__1__2_", resourceCulture);
            }
        }
        
        internal static string HardwareCollection_GetPrintData_Hardware {
            get {
                return ResourceManager.GetString("HardwareCollection_GetPrintData_Hardware", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap icon_library11 {
            get {
                object obj = ResourceManager.GetObject("icon_library11", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icons_operator_1 {
            get {
                object obj = ResourceManager.GetObject("icons_operator_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icons_operator_10 {
            get {
                object obj = ResourceManager.GetObject("icons_operator_10", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icons_operator_11 {
            get {
                object obj = ResourceManager.GetObject("icons_operator_11", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icons_operator_12 {
            get {
                object obj = ResourceManager.GetObject("icons_operator_12", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icons_operator_13 {
            get {
                object obj = ResourceManager.GetObject("icons_operator_13", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icons_operator_14 {
            get {
                object obj = ResourceManager.GetObject("icons_operator_14", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icons_operator_15 {
            get {
                object obj = ResourceManager.GetObject("icons_operator_15", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icons_operator_16 {
            get {
                object obj = ResourceManager.GetObject("icons_operator_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icons_operator_2 {
            get {
                object obj = ResourceManager.GetObject("icons_operator_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icons_operator_3 {
            get {
                object obj = ResourceManager.GetObject("icons_operator_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icons_operator_4 {
            get {
                object obj = ResourceManager.GetObject("icons_operator_4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icons_operator_5 {
            get {
                object obj = ResourceManager.GetObject("icons_operator_5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icons_operator_6 {
            get {
                object obj = ResourceManager.GetObject("icons_operator_6", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icons_operator_7 {
            get {
                object obj = ResourceManager.GetObject("icons_operator_7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icons_operator_8 {
            get {
                object obj = ResourceManager.GetObject("icons_operator_8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icons_operator_9 {
            get {
                object obj = ResourceManager.GetObject("icons_operator_9", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icons_operator11 {
            get {
                object obj = ResourceManager.GetObject("icons_operator11", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Indicator_FileDate_Not_saved {
            get {
                return ResourceManager.GetString("Indicator_FileDate_Not_saved", resourceCulture);
            }
        }
        
        internal static string Indicator_Indicator__New_File_ {
            get {
                return ResourceManager.GetString("Indicator_Indicator__New_File_", resourceCulture);
            }
        }
        
        internal static string IndicatorInfoControl_linkAnalog_LinkClicked_Analog_Connector {
            get {
                return ResourceManager.GetString("IndicatorInfoControl_linkAnalog_LinkClicked_Analog_Connector", resourceCulture);
            }
        }
        
        internal static string IndicatorInfoControl_linkDigitalIO_LinkClicked_Digital_I_O_Connector {
            get {
                return ResourceManager.GetString("IndicatorInfoControl_linkDigitalIO_LinkClicked_Digital_I_O_Connector", resourceCulture);
            }
        }
        
        internal static string IndicatorInfoControl_linkDIOCardConnector_LinkClicked_Digital_I_O_Card_Connector {
            get {
                return ResourceManager.GetString("IndicatorInfoControl_linkDIOCardConnector_LinkClicked_Digital_I_O_Card_Connector", resourceCulture);
            }
        }
        
        internal static string IndicatorInfoControl_linkLoadCell_LinkClicked_Load_Cell_Connector {
            get {
                return ResourceManager.GetString("IndicatorInfoControl_linkLoadCell_LinkClicked_Load_Cell_Connector", resourceCulture);
            }
        }
        
        internal static string IndicatorInfoControl_linkSerial_LinkClicked_Serial_Connector {
            get {
                return ResourceManager.GetString("IndicatorInfoControl_linkSerial_LinkClicked_Serial_Connector", resourceCulture);
            }
        }
        
        internal static string IndicatorInfoControl_LoadData__New_file___not_saved_ {
            get {
                return ResourceManager.GetString("IndicatorInfoControl_LoadData__New_file___not_saved_", resourceCulture);
            }
        }
        
        internal static string IndicatorInfoControl_LoadData_Converted_from_Revolution_ver____0_ {
            get {
                return ResourceManager.GetString("IndicatorInfoControl_LoadData_Converted_from_Revolution_ver____0_", resourceCulture);
            }
        }
        
        internal static string IndustrialModeData_GetPrintData__0_Industrial_Regulatory_Mode_Settings_1_ {
            get {
                return ResourceManager.GetString("IndustrialModeData_GetPrintData__0_Industrial_Regulatory_Mode_Settings_1_", resourceCulture);
            }
        }
        
        internal static string IndustrialModeData_GetPrintData_Add_PT_to_Keyed_Tare_Printout_0__1__2_ {
            get {
                return ResourceManager.GetString("IndustrialModeData_GetPrintData_Add_PT_to_Keyed_Tare_Printout_0__1__2_", resourceCulture);
            }
        }
        
        internal static string IndustrialModeData_GetPrintData_Allow_Manual_Clear_Tare_0__1__2_ {
            get {
                return ResourceManager.GetString("IndustrialModeData_GetPrintData_Allow_Manual_Clear_Tare_0__1__2_", resourceCulture);
            }
        }
        
        internal static string IndustrialModeData_GetPrintData_Allow_Print_in_Motion_0__1__2_ {
            get {
                return ResourceManager.GetString("IndustrialModeData_GetPrintData_Allow_Print_in_Motion_0__1__2_", resourceCulture);
            }
        }
        
        internal static string IndustrialModeData_GetPrintData_Allow_Tare_in_Display_Hold_0__1__2_ {
            get {
                return ResourceManager.GetString("IndustrialModeData_GetPrintData_Allow_Tare_in_Display_Hold_0__1__2_", resourceCulture);
            }
        }
        
        internal static string IndustrialModeData_GetPrintData_Allow_Total_Scale_to_Display_Negative_0__1__2_ {
            get {
                return ResourceManager.GetString("IndustrialModeData_GetPrintData_Allow_Total_Scale_to_Display_Negative_0__1__2_", resourceCulture);
            }
        }
        
        internal static string IndustrialModeData_GetPrintData_Allow_Zero_Negative_Tare_0__1__2_ {
            get {
                return ResourceManager.GetString("IndustrialModeData_GetPrintData_Allow_Zero_Negative_Tare_0__1__2_", resourceCulture);
            }
        }
        
        internal static string IndustrialModeData_GetPrintData_Always_Allow_Keyed_Tare_0__1__2_ {
            get {
                return ResourceManager.GetString("IndustrialModeData_GetPrintData_Always_Allow_Keyed_Tare_0__1__2_", resourceCulture);
            }
        }
        
        internal static string IndustrialModeData_GetPrintData_Audit_Agency_0__1__2_ {
            get {
                return ResourceManager.GetString("IndustrialModeData_GetPrintData_Audit_Agency_0__1__2_", resourceCulture);
            }
        }
        
        internal static string IndustrialModeData_GetPrintData_Auto_Zero_Tracking_on_Net_Zero_0__1__2_ {
            get {
                return ResourceManager.GetString("IndustrialModeData_GetPrintData_Auto_Zero_Tracking_on_Net_Zero_0__1__2_", resourceCulture);
            }
        }
        
        internal static string IndustrialModeData_GetPrintData_Clear_Tare_from_Keypad_0__1__2_ {
            get {
                return ResourceManager.GetString("IndustrialModeData_GetPrintData_Clear_Tare_from_Keypad_0__1__2_", resourceCulture);
            }
        }
        
        internal static string IndustrialModeData_GetPrintData_Clear_Zero_Child_Scales_Individually_0__1__2_ {
            get {
                return ResourceManager.GetString("IndustrialModeData_GetPrintData_Clear_Zero_Child_Scales_Individually_0__1__2_", resourceCulture);
            }
        }
        
        internal static string IndustrialModeData_GetPrintData_Display_Capacity_0__1__2_ {
            get {
                return ResourceManager.GetString("IndustrialModeData_GetPrintData_Display_Capacity_0__1__2_", resourceCulture);
            }
        }
        
        internal static string IndustrialModeData_GetPrintData_Display_Count_By_0__1__2_ {
            get {
                return ResourceManager.GetString("IndustrialModeData_GetPrintData_Display_Count_By_0__1__2_", resourceCulture);
            }
        }
        
        internal static string IndustrialModeData_GetPrintData_Multiple_Tare_Action_0__1__2_ {
            get {
                return ResourceManager.GetString("IndustrialModeData_GetPrintData_Multiple_Tare_Action_0__1__2_", resourceCulture);
            }
        }
        
        internal static string IndustrialModeData_GetPrintData_Print_during_Display_Hold_0__1__2_ {
            get {
                return ResourceManager.GetString("IndustrialModeData_GetPrintData_Print_during_Display_Hold_0__1__2_", resourceCulture);
            }
        }
        
        internal static string IndustrialModeData_GetPrintData_Remove_Tare_on_Zero_0__1__2_ {
            get {
                return ResourceManager.GetString("IndustrialModeData_GetPrintData_Remove_Tare_on_Zero_0__1__2_", resourceCulture);
            }
        }
        
        internal static string IndustrialModeData_GetPrintData_Tare_in_Motion_0__1__2_ {
            get {
                return ResourceManager.GetString("IndustrialModeData_GetPrintData_Tare_in_Motion_0__1__2_", resourceCulture);
            }
        }
        
        internal static string IndustrialModeData_GetPrintData_Total_Scale_Requires_Identical_Child_Count_by_0__1__2_ {
            get {
                return ResourceManager.GetString("IndustrialModeData_GetPrintData_Total_Scale_Requires_Identical_Child_Count_by_0__1__2_" +
                        "", resourceCulture);
            }
        }
        
        internal static string IndustrialModeData_GetPrintData_Underload_Limit__Display_Divisions__0__1__2_ {
            get {
                return ResourceManager.GetString("IndustrialModeData_GetPrintData_Underload_Limit__Display_Divisions__0__1__2_", resourceCulture);
            }
        }
        
        internal static string IndustrialModeData_GetPrintData_Use_Fine_Keyed_Tare_0__1__2_ {
            get {
                return ResourceManager.GetString("IndustrialModeData_GetPrintData_Use_Fine_Keyed_Tare_0__1__2_", resourceCulture);
            }
        }
        
        internal static string IndustrialModeData_GetPrintData_Use_Fine_Pushbutton_Tare_0__1__2_ {
            get {
                return ResourceManager.GetString("IndustrialModeData_GetPrintData_Use_Fine_Pushbutton_Tare_0__1__2_", resourceCulture);
            }
        }
        
        internal static string IndustrialModeData_GetPrintData_Weight_Source_for_Print_0__1__2_ {
            get {
                return ResourceManager.GetString("IndustrialModeData_GetPrintData_Weight_Source_for_Print_0__1__2_", resourceCulture);
            }
        }
        
        internal static string IndustrialModeData_GetPrintData_Zero_Base_for_Overload_0__1__2_ {
            get {
                return ResourceManager.GetString("IndustrialModeData_GetPrintData_Zero_Base_for_Overload_0__1__2_", resourceCulture);
            }
        }
        
        internal static string IndustrialModeData_GetPrintData_Zero_in_Motion_0__1__2_ {
            get {
                return ResourceManager.GetString("IndustrialModeData_GetPrintData_Zero_in_Motion_0__1__2_", resourceCulture);
            }
        }
        
        internal static string InterfaceHandler_Add1280MenuItems__920_Files____920____920 {
            get {
                return ResourceManager.GetString("InterfaceHandler_Add1280MenuItems__920_Files____920____920", resourceCulture);
            }
        }
        
        internal static string InterfaceHandler_Add1280MenuItems_Generate_iRite_Import_File {
            get {
                return ResourceManager.GetString("InterfaceHandler_Add1280MenuItems_Generate_iRite_Import_File", resourceCulture);
            }
        }
        
        internal static string InterfaceHandler_Add1280MenuItems_Import_920i_File {
            get {
                return ResourceManager.GetString("InterfaceHandler_Add1280MenuItems_Import_920i_File", resourceCulture);
            }
        }
        
        internal static string InterfaceHandler_Add1280MenuItems_iRite_Import_Files____iri____iri {
            get {
                return ResourceManager.GetString("InterfaceHandler_Add1280MenuItems_iRite_Import_Files____iri____iri", resourceCulture);
            }
        }
        
        internal static string InterfaceHandler_BuildGotoMenu__Navigation {
            get {
                return ResourceManager.GetString("InterfaceHandler_BuildGotoMenu__Navigation", resourceCulture);
            }
        }
        
        internal static string InterfaceHandler_BuildGotoMenu_Analog_Output {
            get {
                return ResourceManager.GetString("InterfaceHandler_BuildGotoMenu_Analog_Output", resourceCulture);
            }
        }
        
        internal static string InterfaceHandler_BuildGotoMenu_Audit_Trail_Info {
            get {
                return ResourceManager.GetString("InterfaceHandler_BuildGotoMenu_Audit_Trail_Info", resourceCulture);
            }
        }
        
        internal static string InterfaceHandler_BuildGotoMenu_Comm_Ports {
            get {
                return ResourceManager.GetString("InterfaceHandler_BuildGotoMenu_Comm_Ports", resourceCulture);
            }
        }
        
        internal static string InterfaceHandler_BuildGotoMenu_Database_Editor {
            get {
                return ResourceManager.GetString("InterfaceHandler_BuildGotoMenu_Database_Editor", resourceCulture);
            }
        }
        
        internal static string InterfaceHandler_BuildGotoMenu_Database_Schema {
            get {
                return ResourceManager.GetString("InterfaceHandler_BuildGotoMenu_Database_Schema", resourceCulture);
            }
        }
        
        internal static string InterfaceHandler_BuildGotoMenu_Diagnostics {
            get {
                return ResourceManager.GetString("InterfaceHandler_BuildGotoMenu_Diagnostics", resourceCulture);
            }
        }
        
        internal static string InterfaceHandler_BuildGotoMenu_Digital_I_O {
            get {
                return ResourceManager.GetString("InterfaceHandler_BuildGotoMenu_Digital_I_O", resourceCulture);
            }
        }
        
        internal static string InterfaceHandler_BuildGotoMenu_Digital_Load_Cells {
            get {
                return ResourceManager.GetString("InterfaceHandler_BuildGotoMenu_Digital_Load_Cells", resourceCulture);
            }
        }
        
        internal static string InterfaceHandler_BuildGotoMenu_Display_Editor {
            get {
                return ResourceManager.GetString("InterfaceHandler_BuildGotoMenu_Display_Editor", resourceCulture);
            }
        }
        
        internal static string InterfaceHandler_BuildGotoMenu_Display_Editor_12 {
            get {
                return ResourceManager.GetString("InterfaceHandler_BuildGotoMenu_Display_Editor_12", resourceCulture);
            }
        }
        
        internal static string InterfaceHandler_BuildGotoMenu_Ethernet {
            get {
                return ResourceManager.GetString("InterfaceHandler_BuildGotoMenu_Ethernet", resourceCulture);
            }
        }
        
        internal static string InterfaceHandler_BuildGotoMenu_Features {
            get {
                return ResourceManager.GetString("InterfaceHandler_BuildGotoMenu_Features", resourceCulture);
            }
        }
        
        internal static string InterfaceHandler_BuildGotoMenu_Fieldbus {
            get {
                return ResourceManager.GetString("InterfaceHandler_BuildGotoMenu_Fieldbus", resourceCulture);
            }
        }
        
        internal static string InterfaceHandler_BuildGotoMenu_Firmware_Versions {
            get {
                return ResourceManager.GetString("InterfaceHandler_BuildGotoMenu_Firmware_Versions", resourceCulture);
            }
        }
        
        internal static string InterfaceHandler_BuildGotoMenu_Go_To___ {
            get {
                return ResourceManager.GetString("InterfaceHandler_BuildGotoMenu_Go_To___", resourceCulture);
            }
        }
        
        internal static string InterfaceHandler_BuildGotoMenu_Hardware {
            get {
                return ResourceManager.GetString("InterfaceHandler_BuildGotoMenu_Hardware", resourceCulture);
            }
        }
        
        internal static string InterfaceHandler_BuildGotoMenu_Indicator_Info {
            get {
                return ResourceManager.GetString("InterfaceHandler_BuildGotoMenu_Indicator_Info", resourceCulture);
            }
        }
        
        internal static string InterfaceHandler_BuildGotoMenu_Scale {
            get {
                return ResourceManager.GetString("InterfaceHandler_BuildGotoMenu_Scale", resourceCulture);
            }
        }
        
        internal static string InterfaceHandler_BuildGotoMenu_Setpoint_Definition {
            get {
                return ResourceManager.GetString("InterfaceHandler_BuildGotoMenu_Setpoint_Definition", resourceCulture);
            }
        }
        
        internal static string InterfaceHandler_BuildGotoMenu_Stream_Editor {
            get {
                return ResourceManager.GetString("InterfaceHandler_BuildGotoMenu_Stream_Editor", resourceCulture);
            }
        }
        
        internal static string InterfaceHandler_BuildGotoMenu_SystemSettings {
            get {
                return ResourceManager.GetString("InterfaceHandler_BuildGotoMenu_SystemSettings", resourceCulture);
            }
        }
        
        internal static string InterfaceHandler_BuildGotoMenu_Ticket_Editor {
            get {
                return ResourceManager.GetString("InterfaceHandler_BuildGotoMenu_Ticket_Editor", resourceCulture);
            }
        }
        
        internal static string InterfaceHandler_BuildGotoMenu_Ticket_Formatting {
            get {
                return ResourceManager.GetString("InterfaceHandler_BuildGotoMenu_Ticket_Formatting", resourceCulture);
            }
        }
        
        internal static string JunctionBoxCollection_GetPrintData__0_cyleDex_Junction_Box_Configuration_1_ {
            get {
                return ResourceManager.GetString("JunctionBoxCollection_GetPrintData__0_cyleDex_Junction_Box_Configuration_1_", resourceCulture);
            }
        }
        
        internal static string LabelWidget_DataSourceChanged_Alias {
            get {
                return ResourceManager.GetString("LabelWidget_DataSourceChanged_Alias", resourceCulture);
            }
        }
        
        internal static string LabelWidget_DataSourceChanged_Current_Setpoint {
            get {
                return ResourceManager.GetString("LabelWidget_DataSourceChanged_Current_Setpoint", resourceCulture);
            }
        }
        
        internal static string LabelWidget_DataSourceChanged_Displayed {
            get {
                return ResourceManager.GetString("LabelWidget_DataSourceChanged_Displayed", resourceCulture);
            }
        }
        
        internal static string LabelWidget_DataSourceChanged_Gross_Primary {
            get {
                return ResourceManager.GetString("LabelWidget_DataSourceChanged_Gross_Primary", resourceCulture);
            }
        }
        
        internal static string LabelWidget_DataSourceChanged_Gross_Secondary {
            get {
                return ResourceManager.GetString("LabelWidget_DataSourceChanged_Gross_Secondary", resourceCulture);
            }
        }
        
        internal static string LabelWidget_DataSourceChanged_Gross_Tertiary {
            get {
                return ResourceManager.GetString("LabelWidget_DataSourceChanged_Gross_Tertiary", resourceCulture);
            }
        }
        
        internal static string LabelWidget_DataSourceChanged_Name {
            get {
                return ResourceManager.GetString("LabelWidget_DataSourceChanged_Name", resourceCulture);
            }
        }
        
        internal static string LabelWidget_DataSourceChanged_Net_Primary {
            get {
                return ResourceManager.GetString("LabelWidget_DataSourceChanged_Net_Primary", resourceCulture);
            }
        }
        
        internal static string LabelWidget_DataSourceChanged_Net_Secondary {
            get {
                return ResourceManager.GetString("LabelWidget_DataSourceChanged_Net_Secondary", resourceCulture);
            }
        }
        
        internal static string LabelWidget_DataSourceChanged_Net_Tertiary {
            get {
                return ResourceManager.GetString("LabelWidget_DataSourceChanged_Net_Tertiary", resourceCulture);
            }
        }
        
        internal static string LabelWidget_DataSourceChanged_No_Scales_Configured {
            get {
                return ResourceManager.GetString("LabelWidget_DataSourceChanged_No_Scales_Configured", resourceCulture);
            }
        }
        
        internal static string LabelWidget_DataSourceChanged_None {
            get {
                return ResourceManager.GetString("LabelWidget_DataSourceChanged_None", resourceCulture);
            }
        }
        
        internal static string LabelWidget_DataSourceChanged_Preact_Vlaue {
            get {
                return ResourceManager.GetString("LabelWidget_DataSourceChanged_Preact_Vlaue", resourceCulture);
            }
        }
        
        internal static string LabelWidget_DataSourceChanged_Rate_of_Change {
            get {
                return ResourceManager.GetString("LabelWidget_DataSourceChanged_Rate_of_Change", resourceCulture);
            }
        }
        
        internal static string LabelWidget_DataSourceChanged_Setpoint_Number__0_ {
            get {
                return ResourceManager.GetString("LabelWidget_DataSourceChanged_Setpoint_Number__0_", resourceCulture);
            }
        }
        
        internal static string LabelWidget_DataSourceChanged_Target_Value {
            get {
                return ResourceManager.GetString("LabelWidget_DataSourceChanged_Target_Value", resourceCulture);
            }
        }
        
        internal static string LabelWidget_DataSourceChanged_Tolerance_Band {
            get {
                return ResourceManager.GetString("LabelWidget_DataSourceChanged_Tolerance_Band", resourceCulture);
            }
        }
        
        internal static string LabelWidget_LabelWidget_Caption {
            get {
                return ResourceManager.GetString("LabelWidget_LabelWidget_Caption", resourceCulture);
            }
        }
        
        internal static string LabelWidget_LabelWidget_Programmability {
            get {
                return ResourceManager.GetString("LabelWidget_LabelWidget_Programmability", resourceCulture);
            }
        }
        
        internal static string LabelWidget_LabelWidget_Scale {
            get {
                return ResourceManager.GetString("LabelWidget_LabelWidget_Scale", resourceCulture);
            }
        }
        
        internal static string LabelWidget_LabelWidget_Self {
            get {
                return ResourceManager.GetString("LabelWidget_LabelWidget_Self", resourceCulture);
            }
        }
        
        internal static string LabelWidget_LabelWidget_Setpoint {
            get {
                return ResourceManager.GetString("LabelWidget_LabelWidget_Setpoint", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap picture {
            get {
                object obj = ResourceManager.GetObject("picture", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ScaleConfigurationForm_addButton_Click_Add_Component {
            get {
                return ResourceManager.GetString("ScaleConfigurationForm_addButton_Click_Add_Component", resourceCulture);
            }
        }
        
        internal static string ScaleConfigurationForm_addButton_Click_There_was_an_error_adding_the_component_to_the_scale_ {
            get {
                return ResourceManager.GetString("ScaleConfigurationForm_addButton_Click_There_was_an_error_adding_the_component_to_the" +
                        "_scale_", resourceCulture);
            }
        }
        
        internal static string ScaleConfigurationForm_LoadAnalogInputScaleSources_Analog_Input {
            get {
                return ResourceManager.GetString("ScaleConfigurationForm_LoadAnalogInputScaleSources_Analog_Input", resourceCulture);
            }
        }
        
        internal static string ScaleConfigurationForm_LoadQubeScaleSources_cyleDex {
            get {
                return ResourceManager.GetString("ScaleConfigurationForm_LoadQubeScaleSources_cyleDex", resourceCulture);
            }
        }
        
        internal static string ScaleConfigurationForm_LoadSelected_cyleDex___0_ {
            get {
                return ResourceManager.GetString("ScaleConfigurationForm_LoadSelected_cyleDex___0_", resourceCulture);
            }
        }
        
        internal static string ScaleConfigurationForm_LoadSelected_Scale__0___cyleDex_ {
            get {
                return ResourceManager.GetString("ScaleConfigurationForm_LoadSelected_Scale__0___cyleDex_", resourceCulture);
            }
        }
        
        internal static string ScaleConfigurationForm_LoadSelected_Serial_Port___0_ {
            get {
                return ResourceManager.GetString("ScaleConfigurationForm_LoadSelected_Serial_Port___0_", resourceCulture);
            }
        }
        
        internal static string ScaleConfigurationForm_LoadSerialScaleSources_Serial_Port {
            get {
                return ResourceManager.GetString("ScaleConfigurationForm_LoadSerialScaleSources_Serial_Port", resourceCulture);
            }
        }
        
        internal static string ScaleConfigurationForm_LoadSmartCardScaleSources_Load_Cell_A_D {
            get {
                return ResourceManager.GetString("ScaleConfigurationForm_LoadSmartCardScaleSources_Load_Cell_A_D", resourceCulture);
            }
        }
        
        internal static string ScaleConfigurationForm_LoadSources__No_Selection_Required_ {
            get {
                return ResourceManager.GetString("ScaleConfigurationForm_LoadSources__No_Selection_Required_", resourceCulture);
            }
        }
        
        internal static string ScaleConfigurationForm_LoadSources__Select_a_Scale_Type_ {
            get {
                return ResourceManager.GetString("ScaleConfigurationForm_LoadSources__Select_a_Scale_Type_", resourceCulture);
            }
        }
        
        internal static string ScaleConfigurationForm_LoadTotalScaleSources_Scale__0___cyleDex_ {
            get {
                return ResourceManager.GetString("ScaleConfigurationForm_LoadTotalScaleSources_Scale__0___cyleDex_", resourceCulture);
            }
        }
        
        internal static string ScaleConfigurationForm_LoadTotalScaleSources_Scale__0___Load_Cell_ {
            get {
                return ResourceManager.GetString("ScaleConfigurationForm_LoadTotalScaleSources_Scale__0___Load_Cell_", resourceCulture);
            }
        }
        
        internal static string ScaleConfigurationForm_removeButton_Click_Remove_Component {
            get {
                return ResourceManager.GetString("ScaleConfigurationForm_removeButton_Click_Remove_Component", resourceCulture);
            }
        }
        
        internal static string ScaleConfigurationForm_removeButton_Click_There_was_an_error_removing_the_component_from_the_scale_ {
            get {
                return ResourceManager.GetString("ScaleConfigurationForm_removeButton_Click_There_was_an_error_removing_the_component_f" +
                        "rom_the_scale_", resourceCulture);
            }
        }
        
        internal static string ScaleConfigurationForm_ScaleConfigurationForm_Configure_Scale {
            get {
                return ResourceManager.GetString("ScaleConfigurationForm_ScaleConfigurationForm_Configure_Scale", resourceCulture);
            }
        }
        
        internal static string ScaleDataCollection_GetImportConfig____Scale_Aliases {
            get {
                return ResourceManager.GetString("ScaleDataCollection_GetImportConfig____Scale_Aliases", resourceCulture);
            }
        }
        
        internal static string ScaleDataCollection_GetPrintData_Scales_Configuration {
            get {
                return ResourceManager.GetString("ScaleDataCollection_GetPrintData_Scales_Configuration", resourceCulture);
            }
        }
        
        internal static string SetpointCollection_GetImportConfig_Setpoint_Aliases {
            get {
                return ResourceManager.GetString("SetpointCollection_GetImportConfig_Setpoint_Aliases", resourceCulture);
            }
        }
        
        internal static string SetpointCollection_GetPrintData__All_setpoints_not_listed_are_off {
            get {
                return ResourceManager.GetString("SetpointCollection_GetPrintData__All_setpoints_not_listed_are_off", resourceCulture);
            }
        }
        
        internal static string SetpointCollection_GetPrintData_Setpoint_Configuration {
            get {
                return ResourceManager.GetString("SetpointCollection_GetPrintData_Setpoint_Configuration", resourceCulture);
            }
        }
        
        internal static string SetpointsControl_FromIndicator_Continue_Upload_ {
            get {
                return ResourceManager.GetString("SetpointsControl_FromIndicator_Continue_Upload_", resourceCulture);
            }
        }
        
        internal static string SetpointsControl_FromIndicator_This_function_may_take_an_excessive_amount_of_time_to_finish_due_to_the_number_of_parameters_and_setpoints__Do_you_wish_to_continue_ {
            get {
                return ResourceManager.GetString("SetpointsControl_FromIndicator_This_function_may_take_an_excessive_amount_of_time_to_" +
                        "finish_due_to_the_number_of_parameters_and_setpoints__Do_you_wish_to_continue_" +
                        "", resourceCulture);
            }
        }
        
        internal static string SetpointsControl_SetpointsControl_Insert {
            get {
                return ResourceManager.GetString("SetpointsControl_SetpointsControl_Insert", resourceCulture);
            }
        }
        
        internal static string SetpointsControl_SetpointsControl_Insert_Mode {
            get {
                return ResourceManager.GetString("SetpointsControl_SetpointsControl_Insert_Mode", resourceCulture);
            }
        }
        
        internal static string SetpointsControl_SetpointsControl_Swap_Mode {
            get {
                return ResourceManager.GetString("SetpointsControl_SetpointsControl_Swap_Mode", resourceCulture);
            }
        }
        
        internal static string SetpointsControl_SetpointsControl_Toggle_Free_Running_Setpoint_Links {
            get {
                return ResourceManager.GetString("SetpointsControl_SetpointsControl_Toggle_Free_Running_Setpoint_Links", resourceCulture);
            }
        }
        
        internal static string SetpointsControl_SetpointsControl_Toggle_Relative_Setpoint_Links {
            get {
                return ResourceManager.GetString("SetpointsControl_SetpointsControl_Toggle_Relative_Setpoint_Links", resourceCulture);
            }
        }
        
        internal static string SetpointsControl_Show_The_newly_created_setpoints_require_digital_I_O__and_target_weight_configuration_ {
            get {
                return ResourceManager.GetString("SetpointsControl_Show_The_newly_created_setpoints_require_digital_I_O__and_target_wei" +
                        "ght_configuration_", resourceCulture);
            }
        }
        
        internal static string StreamControl_btnDeleteFormat_Click___0___stream_format_deleted_ {
            get {
                return ResourceManager.GetString("StreamControl_btnDeleteFormat_Click___0___stream_format_deleted_", resourceCulture);
            }
        }
        
        internal static string StreamControl_btnLoadFormat_Click___0___stream_format_loaded_ {
            get {
                return ResourceManager.GetString("StreamControl_btnLoadFormat_Click___0___stream_format_loaded_", resourceCulture);
            }
        }
        
        internal static string StreamControl_btnLoadFormat_Click_Please_select_a_format_from_the_list_and_try_again_ {
            get {
                return ResourceManager.GetString("StreamControl_btnLoadFormat_Click_Please_select_a_format_from_the_list_and_try_again_" +
                        "", resourceCulture);
            }
        }
        
        internal static string StreamControl_btnLoadFormat_Click_Unable_to_locate_the_correct_stored_format {
            get {
                return ResourceManager.GetString("StreamControl_btnLoadFormat_Click_Unable_to_locate_the_correct_stored_format", resourceCulture);
            }
        }
        
        internal static string StreamControl_btnSaveFormatAs_Click_Enter_a_name_for_the_new_format_ {
            get {
                return ResourceManager.GetString("StreamControl_btnSaveFormatAs_Click_Enter_a_name_for_the_new_format_", resourceCulture);
            }
        }
        
        internal static string StreamControl_btnSaveFormatAs_Click_Save_Stream_Format_As {
            get {
                return ResourceManager.GetString("StreamControl_btnSaveFormatAs_Click_Save_Stream_Format_As", resourceCulture);
            }
        }
        
        internal static string StreamControl_InitializeToolbar_Active_Mode {
            get {
                return ResourceManager.GetString("StreamControl_InitializeToolbar_Active_Mode", resourceCulture);
            }
        }
        
        internal static string StreamControl_InitializeToolbar_Active_Polarity {
            get {
                return ResourceManager.GetString("StreamControl_InitializeToolbar_Active_Polarity", resourceCulture);
            }
        }
        
        internal static string StreamControl_InitializeToolbar_Active_Units {
            get {
                return ResourceManager.GetString("StreamControl_InitializeToolbar_Active_Units", resourceCulture);
            }
        }
        
        internal static string StreamControl_InitializeToolbar_Gross_Mode {
            get {
                return ResourceManager.GetString("StreamControl_InitializeToolbar_Gross_Mode", resourceCulture);
            }
        }
        
        internal static string StreamControl_InitializeToolbar_Gross_Polarity {
            get {
                return ResourceManager.GetString("StreamControl_InitializeToolbar_Gross_Polarity", resourceCulture);
            }
        }
        
        internal static string StreamControl_InitializeToolbar_Net_Mode {
            get {
                return ResourceManager.GetString("StreamControl_InitializeToolbar_Net_Mode", resourceCulture);
            }
        }
        
        internal static string StreamControl_InitializeToolbar_Net_Polarity {
            get {
                return ResourceManager.GetString("StreamControl_InitializeToolbar_Net_Polarity", resourceCulture);
            }
        }
        
        internal static string StreamControl_InitializeToolbar_Primary_Units {
            get {
                return ResourceManager.GetString("StreamControl_InitializeToolbar_Primary_Units", resourceCulture);
            }
        }
        
        internal static string StreamControl_InitializeToolbar_Secondary_Units {
            get {
                return ResourceManager.GetString("StreamControl_InitializeToolbar_Secondary_Units", resourceCulture);
            }
        }
        
        internal static string StreamControl_InitializeToolbar_Tare_Mode {
            get {
                return ResourceManager.GetString("StreamControl_InitializeToolbar_Tare_Mode", resourceCulture);
            }
        }
        
        internal static string StreamControl_InitializeToolbar_Tare_Polarity {
            get {
                return ResourceManager.GetString("StreamControl_InitializeToolbar_Tare_Polarity", resourceCulture);
            }
        }
        
        internal static string StreamControl_InitializeToolbar_Tertiary_Units {
            get {
                return ResourceManager.GetString("StreamControl_InitializeToolbar_Tertiary_Units", resourceCulture);
            }
        }
        
        internal static string StreamControl_LoadStreamDestinations_Serial_Port__0_ {
            get {
                return ResourceManager.GetString("StreamControl_LoadStreamDestinations_Serial_Port__0_", resourceCulture);
            }
        }
        
        internal static string StreamControl_LoadStreamDestinations_Serial_Port__3__USB_Port_ {
            get {
                return ResourceManager.GetString("StreamControl_LoadStreamDestinations_Serial_Port__3__USB_Port_", resourceCulture);
            }
        }
        
        internal static string StreamControl_LoadStreamDestinations_SerialPort4_BTspp {
            get {
                return ResourceManager.GetString("StreamControl_LoadStreamDestinations_SerialPort4_BTspp", resourceCulture);
            }
        }
        
        internal static string StreamControl_LoadStreamDestinations_Stream_Server {
            get {
                return ResourceManager.GetString("StreamControl_LoadStreamDestinations_Stream_Server", resourceCulture);
            }
        }
        
        internal static string StreamControl_LoadStreamDestinations_TCP_Client_1 {
            get {
                return ResourceManager.GetString("StreamControl_LoadStreamDestinations_TCP_Client_1", resourceCulture);
            }
        }
        
        internal static string StreamControl_LoadStreamDestinations_TCP_Client_2 {
            get {
                return ResourceManager.GetString("StreamControl_LoadStreamDestinations_TCP_Client_2", resourceCulture);
            }
        }
        
        internal static string StreamControl_LoadStreamFormats_Stream_Format__0_ {
            get {
                return ResourceManager.GetString("StreamControl_LoadStreamFormats_Stream_Format__0_", resourceCulture);
            }
        }
        
        internal static string StreamControl_LoadUserStreams_Unable_to_load_the_list_of_custom_stream_formats_ {
            get {
                return ResourceManager.GetString("StreamControl_LoadUserStreams_Unable_to_load_the_list_of_custom_stream_formats_", resourceCulture);
            }
        }
        
        internal static string StreamControl_SaveUserStreams_Unable_to_save_the_list_of_custom_stream_formats_ {
            get {
                return ResourceManager.GetString("StreamControl_SaveUserStreams_Unable_to_save_the_list_of_custom_stream_formats_", resourceCulture);
            }
        }
        
        internal static string StreamControl_txtPrimaryUnits_TextChanged_Invalid_Entry {
            get {
                return ResourceManager.GetString("StreamControl_txtPrimaryUnits_TextChanged_Invalid_Entry", resourceCulture);
            }
        }
        
        internal static string StreamFormatCollection_GetPrintData_Comm_Port_Configuration {
            get {
                return ResourceManager.GetString("StreamFormatCollection_GetPrintData_Comm_Port_Configuration", resourceCulture);
            }
        }
        
        internal static string SystemSettingsData_GetPrintData_Automatic_Backlight_Control {
            get {
                return ResourceManager.GetString("SystemSettingsData_GetPrintData_Automatic_Backlight_Control", resourceCulture);
            }
        }
        
        internal static string SystemSettingsData_GetPrintData_Diagnostics {
            get {
                return ResourceManager.GetString("SystemSettingsData_GetPrintData_Diagnostics", resourceCulture);
            }
        }
        
        internal static string SystemSettingsData_GetPrintData_Email_Account_Name {
            get {
                return ResourceManager.GetString("SystemSettingsData_GetPrintData_Email_Account_Name", resourceCulture);
            }
        }
        
        internal static string SystemSettingsData_GetPrintData_Email_Account_Password {
            get {
                return ResourceManager.GetString("SystemSettingsData_GetPrintData_Email_Account_Password", resourceCulture);
            }
        }
        
        internal static string SystemSettingsData_GetPrintData_Email_Default_From_Address {
            get {
                return ResourceManager.GetString("SystemSettingsData_GetPrintData_Email_Default_From_Address", resourceCulture);
            }
        }
        
        internal static string SystemSettingsData_GetPrintData_Email_Default_Subject {
            get {
                return ResourceManager.GetString("SystemSettingsData_GetPrintData_Email_Default_Subject", resourceCulture);
            }
        }
        
        internal static string SystemSettingsData_GetPrintData_Email_Default_To_Address {
            get {
                return ResourceManager.GetString("SystemSettingsData_GetPrintData_Email_Default_To_Address", resourceCulture);
            }
        }
        
        internal static string SystemSettingsData_GetPrintData_Email_Enable_Notification {
            get {
                return ResourceManager.GetString("SystemSettingsData_GetPrintData_Email_Enable_Notification", resourceCulture);
            }
        }
        
        internal static string SystemSettingsData_GetPrintData_Email_Enable_SSL {
            get {
                return ResourceManager.GetString("SystemSettingsData_GetPrintData_Email_Enable_SSL", resourceCulture);
            }
        }
        
        internal static string SystemSettingsData_GetPrintData_Email_Server_Address {
            get {
                return ResourceManager.GetString("SystemSettingsData_GetPrintData_Email_Server_Address", resourceCulture);
            }
        }
        
        internal static string SystemSettingsData_GetPrintData_Email_Server_Port {
            get {
                return ResourceManager.GetString("SystemSettingsData_GetPrintData_Email_Server_Port", resourceCulture);
            }
        }
        
        internal static string SystemSettingsData_GetPrintData_Manual_Backlight_Value {
            get {
                return ResourceManager.GetString("SystemSettingsData_GetPrintData_Manual_Backlight_Value", resourceCulture);
            }
        }
        
        internal static string SystemSettingsData_GetPrintData_NetUpdate_Enable_Value {
            get {
                return ResourceManager.GetString("SystemSettingsData_GetPrintData_NetUpdate_Enable_Value", resourceCulture);
            }
        }
        
        internal static string Table_GetPrintData__0_Table__1__2_ {
            get {
                return ResourceManager.GetString("Table_GetPrintData__0_Table__1__2_", resourceCulture);
            }
        }
        
        internal static string Table_GetPrintData_Alias_0__1__2_ {
            get {
                return ResourceManager.GetString("Table_GetPrintData_Alias_0__1__2_", resourceCulture);
            }
        }
        
        internal static string Table_GetPrintData_Offset_0__1__2_ {
            get {
                return ResourceManager.GetString("Table_GetPrintData_Offset_0__1__2_", resourceCulture);
            }
        }
        
        internal static string Table_GetPrintData_Schema_0__1__2_ {
            get {
                return ResourceManager.GetString("Table_GetPrintData_Schema_0__1__2_", resourceCulture);
            }
        }
        
        internal static string Ticket_GetNameForType_Accumulator_Format {
            get {
                return ResourceManager.GetString("Ticket_GetNameForType_Accumulator_Format", resourceCulture);
            }
        }
        
        internal static string Ticket_GetNameForType_Alert_Format {
            get {
                return ResourceManager.GetString("Ticket_GetNameForType_Alert_Format", resourceCulture);
            }
        }
        
        internal static string Ticket_GetNameForType_Audit_Format {
            get {
                return ResourceManager.GetString("Ticket_GetNameForType_Audit_Format", resourceCulture);
            }
        }
        
        internal static string Ticket_GetNameForType_Auxiliary_Format {
            get {
                return ResourceManager.GetString("Ticket_GetNameForType_Auxiliary_Format", resourceCulture);
            }
        }
        
        internal static string Ticket_GetNameForType_Gross_Format {
            get {
                return ResourceManager.GetString("Ticket_GetNameForType_Gross_Format", resourceCulture);
            }
        }
        
        internal static string Ticket_GetNameForType_Header_One {
            get {
                return ResourceManager.GetString("Ticket_GetNameForType_Header_One", resourceCulture);
            }
        }
        
        internal static string Ticket_GetNameForType_Header_Two {
            get {
                return ResourceManager.GetString("Ticket_GetNameForType_Header_Two", resourceCulture);
            }
        }
        
        internal static string Ticket_GetNameForType_Net_Format {
            get {
                return ResourceManager.GetString("Ticket_GetNameForType_Net_Format", resourceCulture);
            }
        }
        
        internal static string Ticket_GetNameForType_Setpoint_Format {
            get {
                return ResourceManager.GetString("Ticket_GetNameForType_Setpoint_Format", resourceCulture);
            }
        }
        
        internal static string Ticket_GetNameForType_Truck_Register_Format {
            get {
                return ResourceManager.GetString("Ticket_GetNameForType_Truck_Register_Format", resourceCulture);
            }
        }
        
        internal static string Ticket_GetNameForType_Truck_Weigh_In_Format {
            get {
                return ResourceManager.GetString("Ticket_GetNameForType_Truck_Weigh_In_Format", resourceCulture);
            }
        }
        
        internal static string Ticket_GetNameForType_Truck_Weigh_Out_Format {
            get {
                return ResourceManager.GetString("Ticket_GetNameForType_Truck_Weigh_Out_Format", resourceCulture);
            }
        }
        
        internal static string Ticket_GetPrintData_Destination_Port_1 {
            get {
                return ResourceManager.GetString("Ticket_GetPrintData_Destination_Port_1", resourceCulture);
            }
        }
        
        internal static string Ticket_GetPrintData_Destination_Port_2 {
            get {
                return ResourceManager.GetString("Ticket_GetPrintData_Destination_Port_2", resourceCulture);
            }
        }
        
        internal static string Ticket_GetPrintData_Format {
            get {
                return ResourceManager.GetString("Ticket_GetPrintData_Format", resourceCulture);
            }
        }
        
        internal static string Ticket_GetPrintData_Printer {
            get {
                return ResourceManager.GetString("Ticket_GetPrintData_Printer", resourceCulture);
            }
        }
        
        internal static string Ticket_GetPrintData_Ticket_Height {
            get {
                return ResourceManager.GetString("Ticket_GetPrintData_Ticket_Height", resourceCulture);
            }
        }
        
        internal static string Ticket_GetPrintData_Ticket_Width {
            get {
                return ResourceManager.GetString("Ticket_GetPrintData_Ticket_Width", resourceCulture);
            }
        }
        
        internal static string TicketCollection_GetPrintData_Ticket_Configuration {
            get {
                return ResourceManager.GetString("TicketCollection_GetPrintData_Ticket_Configuration", resourceCulture);
            }
        }
        
        internal static string TicketEditorControl_AXRevTicket_TicketTruncated_Ticket_format_too_long___truncated_extra_characters {
            get {
                return ResourceManager.GetString("TicketEditorControl_AXRevTicket_TicketTruncated_Ticket_format_too_long___truncated_ext" +
                        "ra_characters", resourceCulture);
            }
        }
        
        internal static string UploadData_CanceledReceiveData_The_upload_was_cancelled_by_the_user {
            get {
                return ResourceManager.GetString("UploadData_CanceledReceiveData_The_upload_was_cancelled_by_the_user", resourceCulture);
            }
        }
        
        internal static string UploadData_ReceivingData__0__Bytes {
            get {
                return ResourceManager.GetString("UploadData_ReceivingData__0__Bytes", resourceCulture);
            }
        }
        
        internal static string UploadData_RecieveData_The_selected_table_does_not_contain_any_records_ {
            get {
                return ResourceManager.GetString("UploadData_RecieveData_The_selected_table_does_not_contain_any_records_", resourceCulture);
            }
        }
        
        internal static string WidgetCollection_GetImportConfig____Widget_Aliases {
            get {
                return ResourceManager.GetString("WidgetCollection_GetImportConfig____Widget_Aliases", resourceCulture);
            }
        }
        
        internal static string WidgetCollection_GetPrintData__0_Widget_Configuration_1_ {
            get {
                return ResourceManager.GetString("WidgetCollection_GetPrintData__0_Widget_Configuration_1_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap wifi_signal_strength {
            get {
                object obj = ResourceManager.GetObject("wifi_signal_strength", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
