/*
 * Keeps one row of application settings in memory and moves it to and from a SQLite table, using
 * the connection held by App.Licensing.LicenseStore. Reading takes three steps: OpenSettingsReader
 * runs the select and stores the reader in a field, LoadSettingsFromReader copies the first row
 * into the private fields, and CloseReader releases the reader. SaveSettingsToDatabase fills a
 * DataSet with the same select, then either appends a row or edits the first one, depending on
 * IsNewRecord, and a data adapter writes it back with an insert or update command. DeleteSettings
 * runs a separate statement and reports how many rows it affected. All SQL text and column names
 * come from Resources.StringTable by numeric index, and the same indices tie each field to its
 * column in every method.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
namespace App.Settings
{
	/// <summary>
	/// Holds the settings values together with the data-access methods. Between OpenSettingsReader
	/// and CloseReader the instance owns an open reader in a field, so one instance cannot run two
	/// reads side by side.
	/// </summary>
	internal class SettingsRecord
	{
		/// <summary>
		/// Chooses the save path. True makes SaveSettingsToDatabase add a new row, which the
		/// adapter inserts; false makes it edit the first row already in the table. Nothing in this
		/// class changes the value after construction or after a save, so the caller must keep it
		/// in step with what the table holds.
		/// </summary>
		public bool IsNewRecord
		{
			get {
				return isNewRecord;
			}
			set {
				isNewRecord = value;
			}
		}
		/// <summary>
		/// Written to and read from its column as is; this class does not transform the value.
		/// </summary>
		public string Password
		{
			get {
				return password;
			}
			set {
				password = value;
			}
		}
		public string SaveFolder
		{
			get {
				return saveFolder;
			}
			set {
				saveFolder = value;
			}
		}
		/// <summary>
		/// First of twelve print offsets, in three groups of four sides (Photo, Window, Ink). Each
		/// is saved as an 8-byte Double parameter and read back with GetDouble, so its column must
		/// hold a real number.
		/// </summary>
		public double PrintTopPhoto
		{
			get {
				return printTopPhoto;
			}
			set {
				printTopPhoto = value;
			}
		}
		public double PrintBottomPhoto
		{
			get {
				return printBottomPhoto;
			}
			set {
				printBottomPhoto = value;
			}
		}
		public double PrintLeftPhoto
		{
			get {
				return printLeftPhoto;
			}
			set {
				printLeftPhoto = value;
			}
		}
		public double PrintRightPhoto
		{
			get {
				return printRightPhoto;
			}
			set {
				printRightPhoto = value;
			}
		}
		public double PrintTopWindow
		{
			get {
				return printTopWindow;
			}
			set {
				printTopWindow = value;
			}
		}
		public double PrintBottomWindow
		{
			get {
				return printBottomWindow;
			}
			set {
				printBottomWindow = value;
			}
		}
		public double PrintLeftWindow
		{
			get {
				return printLeftWindow;
			}
			set {
				printLeftWindow = value;
			}
		}
		public double PrintRightWindow
		{
			get {
				return printRightWindow;
			}
			set {
				printRightWindow = value;
			}
		}
		public double PrintTopInk
		{
			get {
				return printTopInk;
			}
			set {
				printTopInk = value;
			}
		}
		public double PrintBottomInk
		{
			get {
				return printBottomInk;
			}
			set {
				printBottomInk = value;
			}
		}
		public double PrintLeftInk
		{
			get {
				return printLeftInk;
			}
			set {
				printLeftInk = value;
			}
		}
		public double PrintRightInk
		{
			get {
				return printRightInk;
			}
			set {
				printRightInk = value;
			}
		}
		/// <summary>
		/// Saved as a 4-byte Int32 parameter. No range check happens here, so the constructor
		/// default of 0 is saved unchanged.
		/// </summary>
		public int TcpPort
		{
			get {
				return tcpPort;
			}
			set {
				tcpPort = value;
			}
		}
		/// <summary>
		/// First of the four window position and size values, which are saved and loaded as Int32
		/// in the same way as TcpPort.
		/// </summary>
		public int ShowWindowLeft
		{
			get {
				return showWindowLeft;
			}
			set {
				showWindowLeft = value;
			}
		}
		public int ShowWindowTop
		{
			get {
				return showWindowTop;
			}
			set {
				showWindowTop = value;
			}
		}
		public int ShowWindowWidth
		{
			get {
				return showWindowWidth;
			}
			set {
				showWindowWidth = value;
			}
		}
		public int ShowWindowHeight
		{
			get {
				return showWindowHeight;
			}
			set {
				showWindowHeight = value;
			}
		}
		/// <summary>
		/// Returns true whenever it finishes; a failure surfaces as an exception from Fill or
		/// Update, not as a false result.
		/// </summary>
		public bool SaveSettingsToDatabase()
		{
			string query;
			// Same select (entry 178) as OpenSettingsReader. The adapter uses it to load the
			// current rows, so that the changed row can be written back to the same table.
			query = Resources.StringTable.GetString(178);
			// The insert and update commands carry identical parameter lists: each entry pairs a
			// parameter name with a source column, and the adapter takes that column's value from
			// the row it writes. Fill loads table 0. When isNewRecord is false, Rows[0] must
			// exist, so an empty table raises an exception there. A new row has state Added and an
			// edited row has state Modified, and Update picks the insert or update command from
			// that state. Example: on an empty table with isNewRecord true, one row is added and
			// Update runs the insert once.
			using(SQLiteCommand cmd = new SQLiteCommand(App.Licensing.LicenseStore.Connection))			using(SQLiteDataAdapter oAdapter = new SQLiteDataAdapter(cmd))			{			cmd.CommandText = query;								oAdapter.InsertCommand = new SQLiteCommand(Resources.StringTable.GetString(230), App.Licensing.LicenseStore.Connection);			oAdapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(1498), DbType.String, 255, Resources.StringTable.GetString(1520));			oAdapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(1540), DbType.String, 255, Resources.StringTable.GetString(1566));			oAdapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(1590), DbType.Double, 8, Resources.StringTable.GetString(1622));			oAdapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(1652), DbType.Double, 8, Resources.StringTable.GetString(1690));			oAdapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(1726), DbType.Double, 8, Resources.StringTable.GetString(1760));			oAdapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(1792), DbType.Double, 8, Resources.StringTable.GetString(1828));			oAdapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(1862), DbType.Double, 8, Resources.StringTable.GetString(1896));			oAdapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(1928), DbType.Double, 8, Resources.StringTable.GetString(1968));			oAdapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(2006), DbType.Double, 8, Resources.StringTable.GetString(2042));			oAdapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(2076), DbType.Double, 8, Resources.StringTable.GetString(2114));			oAdapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(2150), DbType.Double, 8, Resources.StringTable.GetString(2178));			oAdapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(2204), DbType.Double, 8, Resources.StringTable.GetString(2238));			oAdapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(2270), DbType.Double, 8, Resources.StringTable.GetString(2300));			oAdapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(2328), DbType.Double, 8, Resources.StringTable.GetString(2360));			oAdapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(2390), DbType.Int32, 4, Resources.StringTable.GetString(2410));			oAdapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(2428), DbType.Int32, 4, Resources.StringTable.GetString(2462));			oAdapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(2494), DbType.Int32, 4, Resources.StringTable.GetString(2526));			oAdapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(2556), DbType.Int32, 4, Resources.StringTable.GetString(2592));			oAdapter.InsertCommand.Parameters.Add(Resources.StringTable.GetString(2626), DbType.Int32, 4, Resources.StringTable.GetString(2664));			oAdapter.UpdateCommand = new SQLiteCommand(Resources.StringTable.GetString(2700), App.Licensing.LicenseStore.Connection);			oAdapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(1498), DbType.String, 255, Resources.StringTable.GetString(1520));			oAdapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(1540), DbType.String, 255, Resources.StringTable.GetString(1566));			oAdapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(1590), DbType.Double, 8, Resources.StringTable.GetString(1622));			oAdapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(1652), DbType.Double, 8, Resources.StringTable.GetString(1690));			oAdapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(1726), DbType.Double, 8, Resources.StringTable.GetString(1760));			oAdapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(1792), DbType.Double, 8, Resources.StringTable.GetString(1828));			oAdapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(1862), DbType.Double, 8, Resources.StringTable.GetString(1896));			oAdapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(1928), DbType.Double, 8, Resources.StringTable.GetString(1968));			oAdapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(2006), DbType.Double, 8, Resources.StringTable.GetString(2042));			oAdapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(2076), DbType.Double, 8, Resources.StringTable.GetString(2114));			oAdapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(2150), DbType.Double, 8, Resources.StringTable.GetString(2178));			oAdapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(2204), DbType.Double, 8, Resources.StringTable.GetString(2238));			oAdapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(2270), DbType.Double, 8, Resources.StringTable.GetString(2300));			oAdapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(2328), DbType.Double, 8, Resources.StringTable.GetString(2360));			oAdapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(2390), DbType.Int32, 4, Resources.StringTable.GetString(2410));			oAdapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(2428), DbType.Int32, 4, Resources.StringTable.GetString(2462));			oAdapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(2494), DbType.Int32, 4, Resources.StringTable.GetString(2526));			oAdapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(2556), DbType.Int32, 4, Resources.StringTable.GetString(2592));			oAdapter.UpdateCommand.Parameters.Add(Resources.StringTable.GetString(2626), DbType.Int32, 4, Resources.StringTable.GetString(2664));			DataSet oDataSet = new DataSet(Resources.StringTable.GetString(3908));						oAdapter.Fill(oDataSet);						DataTable table = oDataSet.Tables[0];						DataRow newRow;						if(isNewRecord)			{				 newRow = table.NewRow();				 table.Rows.Add(newRow);			}			else			{				 newRow = table.Rows[0];			}						newRow[Resources.StringTable.GetString(1520)] = password;			newRow[Resources.StringTable.GetString(1566)] = saveFolder;			newRow[Resources.StringTable.GetString(1622)] = printTopPhoto;			newRow[Resources.StringTable.GetString(1690)] = printBottomPhoto;			newRow[Resources.StringTable.GetString(1760)] = printLeftPhoto;			newRow[Resources.StringTable.GetString(1828)] = printRightPhoto;			newRow[Resources.StringTable.GetString(1896)] = printTopWindow;			newRow[Resources.StringTable.GetString(1968)] = printBottomWindow;			newRow[Resources.StringTable.GetString(2042)] = printLeftWindow;			newRow[Resources.StringTable.GetString(2114)] = printRightWindow;			newRow[Resources.StringTable.GetString(2178)] = printTopInk;			newRow[Resources.StringTable.GetString(2238)] = printBottomInk;			newRow[Resources.StringTable.GetString(2300)] = printLeftInk;			newRow[Resources.StringTable.GetString(2360)] = printRightInk;			newRow[Resources.StringTable.GetString(2410)] = tcpPort;			newRow[Resources.StringTable.GetString(2462)] = showWindowLeft;			newRow[Resources.StringTable.GetString(2526)] = showWindowTop;			newRow[Resources.StringTable.GetString(2592)] = showWindowWidth;			newRow[Resources.StringTable.GetString(2664)] = showWindowHeight;						oAdapter.Update(oDataSet);			}
return true;		}

		/// <summary>
		/// Requires OpenSettingsReader to have run first. Reads only one row; when the result is
		/// empty it returns false and changes no field, so earlier values or constructor defaults
		/// stay. Each column is found by name through GetOrdinal, so column order in the select
		/// does not matter, but a missing column name throws.
		/// </summary>
		public bool LoadSettingsFromReader()
		{
			bool retVal = false;
			// Read advances the reader and consumes the row. A second call reads the next row, or
			// returns false once no rows remain.
			int iOrd = 0;			if(reader.Read())			{				retVal = true;
				// Each typed getter expects its column to hold a value of the matching type: a
				// string here, then doubles, then Int32 values.
				iOrd = reader.GetOrdinal(Resources.StringTable.GetString(1520));						password = reader.GetString(iOrd);
				iOrd = reader.GetOrdinal(Resources.StringTable.GetString(1566));						saveFolder = reader.GetString(iOrd);
				iOrd = reader.GetOrdinal(Resources.StringTable.GetString(1622));						printTopPhoto = reader.GetDouble(iOrd);
				iOrd = reader.GetOrdinal(Resources.StringTable.GetString(1690));						printBottomPhoto = reader.GetDouble(iOrd);
				iOrd = reader.GetOrdinal(Resources.StringTable.GetString(1760));						printLeftPhoto = reader.GetDouble(iOrd);
				iOrd = reader.GetOrdinal(Resources.StringTable.GetString(1828));						printRightPhoto = reader.GetDouble(iOrd);
				iOrd = reader.GetOrdinal(Resources.StringTable.GetString(1896));						printTopWindow = reader.GetDouble(iOrd);
				iOrd = reader.GetOrdinal(Resources.StringTable.GetString(1968));						printBottomWindow = reader.GetDouble(iOrd);
				iOrd = reader.GetOrdinal(Resources.StringTable.GetString(2042));						printLeftWindow = reader.GetDouble(iOrd);
				iOrd = reader.GetOrdinal(Resources.StringTable.GetString(2114));						printRightWindow = reader.GetDouble(iOrd);
				iOrd = reader.GetOrdinal(Resources.StringTable.GetString(2178));						printTopInk = reader.GetDouble(iOrd);
				iOrd = reader.GetOrdinal(Resources.StringTable.GetString(2238));						printBottomInk = reader.GetDouble(iOrd);
				iOrd = reader.GetOrdinal(Resources.StringTable.GetString(2300));						printLeftInk = reader.GetDouble(iOrd);
				iOrd = reader.GetOrdinal(Resources.StringTable.GetString(2360));						printRightInk = reader.GetDouble(iOrd);
				// From here the columns are read as Int32, matching the 4-byte parameters used on
				// the save path.
				iOrd = reader.GetOrdinal(Resources.StringTable.GetString(2410));						tcpPort = reader.GetInt32(iOrd);
				iOrd = reader.GetOrdinal(Resources.StringTable.GetString(2462));						showWindowLeft = reader.GetInt32(iOrd);
				iOrd = reader.GetOrdinal(Resources.StringTable.GetString(2526));						showWindowTop = reader.GetInt32(iOrd);
				iOrd = reader.GetOrdinal(Resources.StringTable.GetString(2592));						showWindowWidth = reader.GetInt32(iOrd);
				iOrd = reader.GetOrdinal(Resources.StringTable.GetString(2664));						showWindowHeight = reader.GetInt32(iOrd);
			}			else			{				retVal = false;			}

			// True only when a row was copied into the fields.
			return retVal;
		}

		/// <summary>
		/// Needs the reader field set by OpenSettingsReader. The IsClosed check lets this be called
		/// more than once without closing the reader a second time.
		/// </summary>
		public void CloseReader()
		{
			if(!reader.IsClosed)			{				reader.Close();			}
		}

		public void OpenSettingsReader()
		{
			string query;
			// The reader outlives this method and is kept in the field until CloseReader. Calling
			// this again replaces the field without closing the earlier reader.
			query = Resources.StringTable.GetString(178);								SQLiteCommand cmd = new SQLiteCommand(App.Licensing.LicenseStore.Connection);			cmd.CommandText = query;								reader = cmd.ExecuteReader();
		}

		public int DeleteSettings()
		{
			string query;

			// Runs entry 3930 as a non-query and returns the number of affected rows; 0 means
			// nothing was removed. Once no first row remains to edit, a later save needs
			// IsNewRecord set to true.
			query = Resources.StringTable.GetString(3930);			using(SQLiteCommand cmd = new SQLiteCommand(App.Licensing.LicenseStore.Connection))			{			cmd.CommandText = query;			int iCount;						iCount = cmd.ExecuteNonQuery();			return iCount;			}		}

		/// <summary>
		/// Starts every value at zero or empty and IsNewRecord at false. A save made without
		/// loading first or setting IsNewRecord therefore expects an existing row.
		/// </summary>
		public SettingsRecord()
		{
			isNewRecord = false;
			password = "";
			saveFolder = "";
			showWindowLeft = 0;
			showWindowTop = 0;
			showWindowWidth = 0;
			showWindowHeight = 0;
			printTopPhoto = 0.0;
			printBottomPhoto = 0.0;
			printLeftPhoto = 0.0;
			printRightPhoto = 0.0;
			printTopWindow = 0.0;
			printBottomWindow = 0.0;
			printLeftWindow = 0.0;
			printRightWindow = 0.0;
			printTopInk = 0.0;
			printBottomInk = 0.0;
			printLeftInk = 0.0;
			printRightInk = 0.0;
			tcpPort = 0;
		}

		private bool isNewRecord;
		private string password;
		private string saveFolder;
		private int showWindowLeft;
		private int showWindowTop;
		private int showWindowWidth;
		private int showWindowHeight;
		private double printTopPhoto;
		private double printBottomPhoto;
		private double printLeftPhoto;
		private double printRightPhoto;
		private double printTopWindow;
		private double printBottomWindow;
		private double printLeftWindow;
		private double printRightWindow;
		private double printTopInk;
		private double printBottomInk;
		private double printLeftInk;
		private double printRightInk;
		private int tcpPort;
		/// <summary>
		/// Reader shared by OpenSettingsReader, LoadSettingsFromReader and CloseReader; it is null
		/// until the first OpenSettingsReader call.
		/// </summary>
		private SQLiteDataReader reader;
	}
}
