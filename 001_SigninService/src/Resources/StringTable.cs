// The service's string table: the strings that the records read by numeric id (the id is the offset in the lost
// resource blob). Plain SQL for T_Project, T_ProjectVersion and T_Guest, their @parameter and column names, and the
// licence-file strings.
using System.Collections.Generic;

namespace Resources
{
	internal static class StringTable
	{
		private static readonly Dictionary<int, string> table = new Dictionary<int, string>
		{
			{ 0, "000" },
			{ 10, "\\" },
			{ 16, "SuperSignin\\SuperSigninKey.xml" },
			{ 80, "/Root/License/Item/Data" },
			{ 130, "Key" },
			{ 140, "Value" },
			{ 154, "LKey" },
			{ 166, "Code" },
			{ 178, "SELECT * FROM T_Project " },
			{ 230, "INSERT INTO T_Project(Password, SaveFolder, PrintTopPhoto, PrintBottomPhoto, PrintLeftPhoto, PrintRightPhoto, PrintTopWindow, PrintBottomWindow, PrintLeftWindow, PrintRightWindow, PrintTopInk, PrintBottomInk, PrintLeftInk, PrintRightInk, TcpPort, ShowWindowLeft, ShowWindowTop, ShowWindowWidth, ShowWindowHeight ) VALUES ( @Password, @SaveFolder, @PrintTopPhoto, @PrintBottomPhoto, @PrintLeftPhoto, @PrintRightPhoto, @PrintTopWindow, @PrintBottomWindow, @PrintLeftWindow, @PrintRightWindow, @PrintTopInk, @PrintBottomInk, @PrintLeftInk, @PrintRightInk, @TcpPort, @ShowWindowLeft, @ShowWindowTop, @ShowWindowWidth, @ShowWindowHeight)" },
			{ 1498, "@Password" },
			{ 1520, "Password" },
			{ 1540, "@SaveFolder" },
			{ 1566, "SaveFolder" },
			{ 1590, "@PrintTopPhoto" },
			{ 1622, "PrintTopPhoto" },
			{ 1652, "@PrintBottomPhoto" },
			{ 1690, "PrintBottomPhoto" },
			{ 1726, "@PrintLeftPhoto" },
			{ 1760, "PrintLeftPhoto" },
			{ 1792, "@PrintRightPhoto" },
			{ 1828, "PrintRightPhoto" },
			{ 1862, "@PrintTopWindow" },
			{ 1896, "PrintTopWindow" },
			{ 1928, "@PrintBottomWindow" },
			{ 1968, "PrintBottomWindow" },
			{ 2006, "@PrintLeftWindow" },
			{ 2042, "PrintLeftWindow" },
			{ 2076, "@PrintRightWindow" },
			{ 2114, "PrintRightWindow" },
			{ 2150, "@PrintTopInk" },
			{ 2178, "PrintTopInk" },
			{ 2204, "@PrintBottomInk" },
			{ 2238, "PrintBottomInk" },
			{ 2270, "@PrintLeftInk" },
			{ 2300, "PrintLeftInk" },
			{ 2328, "@PrintRightInk" },
			{ 2360, "PrintRightInk" },
			{ 2390, "@TcpPort" },
			{ 2410, "TcpPort" },
			{ 2428, "@ShowWindowLeft" },
			{ 2462, "ShowWindowLeft" },
			{ 2494, "@ShowWindowTop" },
			{ 2526, "ShowWindowTop" },
			{ 2556, "@ShowWindowWidth" },
			{ 2592, "ShowWindowWidth" },
			{ 2626, "@ShowWindowHeight" },
			{ 2664, "ShowWindowHeight" },
			{ 2700, "UPDATE T_Project SET Password=@Password, SaveFolder=@SaveFolder, PrintTopPhoto=@PrintTopPhoto, PrintBottomPhoto=@PrintBottomPhoto, PrintLeftPhoto=@PrintLeftPhoto, PrintRightPhoto=@PrintRightPhoto, PrintTopWindow=@PrintTopWindow, PrintBottomWindow=@PrintBottomWindow, PrintLeftWindow=@PrintLeftWindow, PrintRightWindow=@PrintRightWindow, PrintTopInk=@PrintTopInk, PrintBottomInk=@PrintBottomInk, PrintLeftInk=@PrintLeftInk, PrintRightInk=@PrintRightInk, TcpPort=@TcpPort, ShowWindowLeft=@ShowWindowLeft, ShowWindowTop=@ShowWindowTop, ShowWindowWidth=@ShowWindowWidth, ShowWindowHeight=@ShowWindowHeight " },
			{ 3908, "T_Project" },
			{ 3930, "DELETE FROM T_Project" }, // the offsets bound it at 804: unused strings lie between
			{ 5542, "SELECT * FROM T_ProjectVersion " },
			{ 5608, "INSERT INTO T_ProjectVersion(Version ) VALUES ( @Version)" },
			{ 5726, "@Version" },
			{ 5746, "Version" },
			{ 5764, "UPDATE T_ProjectVersion SET Version=@Version " },
			{ 5858, "T_ProjectVersion" },
			{ 5894, "DELETE FROM T_ProjectVersion " },
			{ 5956, ".jpg" },
			{ 5968, "SELECT * FROM T_Guest " },
			{ 6016, "SELECT * FROM T_Guest WHERE GuestID= " },
			{ 6094, "@Photo" },
			{ 6110, "INSERT INTO T_Guest(GuestID, Field1, Field2, Field3, Field4, Field5, Field6, Field7, Field8, Field9, Field10, Barcode, Seat, Photo ) VALUES ( @GuestID, @Field1, @Field2, @Field3, @Field4, @Field5, @Field6, @Field7, @Field8, @Field9, @Field10, @Barcode, @Seat, @Photo)" },
			{ 6648, "@GuestID" },
			{ 6668, "GuestID" },
			{ 6686, "@Field1" },
			{ 6704, "Field1" },
			{ 6720, "@Field2" },
			{ 6738, "Field2" },
			{ 6754, "@Field3" },
			{ 6772, "Field3" },
			{ 6788, "@Field4" },
			{ 6806, "Field4" },
			{ 6822, "@Field5" },
			{ 6840, "Field5" },
			{ 6856, "@Field6" },
			{ 6874, "Field6" },
			{ 6890, "@Field7" },
			{ 6908, "Field7" },
			{ 6924, "@Field8" },
			{ 6942, "Field8" },
			{ 6958, "@Field9" },
			{ 6976, "Field9" },
			{ 6992, "@Field10" },
			{ 7012, "Field10" },
			{ 7030, "@Barcode" },
			{ 7050, "Barcode" },
			{ 7068, "@Seat" },
			{ 7082, "Seat" },
			{ 7094, "UPDATE T_Guest SET Field1=@Field1, Field2=@Field2, Field3=@Field3, Field4=@Field4, Field5=@Field5, Field6=@Field6, Field7=@Field7, Field8=@Field8, Field9=@Field9, Field10=@Field10, Barcode=@Barcode, Seat=@Seat, Photo=@Photo WHERE GuestID=@GuestID " },
			{ 7592, "T_Guest" },
			{ 7610, "DELETE FROM T_Guest WHERE GuestID=@GuestID " },
			{ 7700, "T_Guests" },
			{ 7720, "UPDATE T_Guest SET Field1 = '' WHERE Field1 IS NULL" },
			{ 7826, "UPDATE T_Guest SET Field2 = '' WHERE Field2 IS NULL" },
			{ 7932, "UPDATE T_Guest SET Field3 = '' WHERE Field3 IS NULL" },
			{ 8038, "UPDATE T_Guest SET Field4 = '' WHERE Field4 IS NULL" },
			{ 8144, "UPDATE T_Guest SET Field5 = '' WHERE Field5 IS NULL" },
			{ 8250, "UPDATE T_Guest SET Field6 = '' WHERE Field6 IS NULL" },
			{ 8356, "UPDATE T_Guest SET Field7 = '' WHERE Field7 IS NULL" },
			{ 8462, "UPDATE T_Guest SET Field8 = '' WHERE Field8 IS NULL" },
			{ 8568, "UPDATE T_Guest SET Field9 = '' WHERE Field9 IS NULL" },
			{ 8674, "UPDATE T_Guest SET Field10 = '' WHERE Field10 IS NULL" },
			{ 8784, "UPDATE T_Guest SET Barcode = '' WHERE Barcode IS NULL" },
			{ 8894, "UPDATE T_Guest SET Seat = '' WHERE Seat IS NULL" },
			{ 8992, "Photo" },
			{ 9006, "pack://application:,,,/SigninService;component/Images/NoPhoto2.png" },
			{ 9142, "(Barcode LIKE '%" },
			{ 9178, "%'" },
			{ 9186, " AND Barcode LIKE '%" },
			{ 9230, "SELECT * FROM T_Guest WHERE " },
			{ 9290, ") ORDER BY Seat" },
			{ 9324, "SELECT * FROM T_Guest" }, // one char over the 20 that the offsets leave
			{ 9368, "SELECT * FROM T_Guest ORDER BY GuestID " },
			{ 9450, "" }, // the HASP vendor code: a secret that is not known
		};

		public static string GetString(int id)
		{
			return table[id];
		}

		public static string Get(int id)
		{
			return table[id];
		}

		public static string nlv31Swdw4(int id)
		{
			return table[id];
		}
	}
}
