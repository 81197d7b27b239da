/*
 * Detects which version of an Office application is installed and turns the version and
 * application enums into display text and major version numbers. GetApplicationVersion maps the
 * application to a ProgID with GetProgID and reads the default value of that ProgID's CurVer key
 * under HKEY_CLASSES_ROOT. It takes the text after the last period and maps it through
 * StringToVersion. Every method is static and no state is shared, so the calls can be made in any
 * order.
 */
using System;
using Microsoft.Win32;

internal class OfficeVersion
{
    #region Constructors

	/// <summary>
	/// Default constructor
	/// </summary>
	public OfficeVersion()
	{
	}
		
	#endregion

    #region Enums

    /// <summary>
    /// The members keep their default values 0 to 6, which are not the Office major version
    /// numbers. Code that needs the registry number must call GetVersionAsInt rather than cast the
    /// enum.
    /// </summary>
    public enum eOfficeVersion
    {
        eOfficeVersion_Unknown,
        eOfficeVersion_95,
        eOfficeVersion_97,
        eOfficeVersion_2000,
        eOfficeVersion_XP,
        eOfficeVersion_2003,
        eOfficeVersion_2007
    }

    public enum eOfficeApp
    {
        eOfficeApp_Word,
        eOfficeApp_Excel,
        eOfficeApp_Outlook,
        eOfficeApp_Access,
        eOfficeApp_PowerPoint
    }

    #endregion

    #region Validation

    public static string GetVersionAsString(eOfficeVersion officeVersion)
    {
        switch (officeVersion)
        {
            case eOfficeVersion.eOfficeVersion_Unknown:
                return "Not found";

            case eOfficeVersion.eOfficeVersion_95:
                return "Office 95";

            case eOfficeVersion.eOfficeVersion_97:
                return "Office 97";

            case eOfficeVersion.eOfficeVersion_2000:
                return "Office 2000";

            case eOfficeVersion.eOfficeVersion_XP:
                return "Office XP";

            case eOfficeVersion.eOfficeVersion_2003:
                return "Office 2003";
            
            case eOfficeVersion.eOfficeVersion_2007:
                return "Office 2007";

            default:
                return "";
        }
    }

    /// <summary>
    /// Returns the major version number found in CurVer, the same strings StringToVersion accepts,
    /// so the two methods undo each other for every known version; for example, eOfficeVersion_2003
    /// gives 11, and "11" maps back to eOfficeVersion_2003. Unknown and any value outside the enum
    /// give 0.
    /// </summary>
    public static int GetVersionAsInt(eOfficeVersion officeVersion)
    {
        switch (officeVersion)
        {
            case eOfficeVersion.eOfficeVersion_Unknown:
                return 0;

            case eOfficeVersion.eOfficeVersion_95:
                return 7;

            case eOfficeVersion.eOfficeVersion_97:
                return 8;

            case eOfficeVersion.eOfficeVersion_2000:
                return 9;

            case eOfficeVersion.eOfficeVersion_XP:
                return 10;

            case eOfficeVersion.eOfficeVersion_2003:
                return 11;

            case eOfficeVersion.eOfficeVersion_2007:
                return 12;

            default:
                return 0;
        }
    }

    public static string GetApplicationAsString(eOfficeApp officeApp)
    {
        switch (officeApp)
        {
            case eOfficeApp.eOfficeApp_Word:
                return "Word";

            case eOfficeApp.eOfficeApp_Excel:
                return "Excel";

            case eOfficeApp.eOfficeApp_Outlook:
                return "Outlook";

            case eOfficeApp.eOfficeApp_Access:
                return "Access";

            case eOfficeApp.eOfficeApp_PowerPoint:
                return "Powerpoint";

            default:
                return "";
        }
    }

    /// <summary>
    /// The returned ProgID is used as a subkey name directly under HKEY_CLASSES_ROOT. A value
    /// outside the enum yields an empty string.
    /// </summary>
    private static string GetProgID(eOfficeApp officeApp)
    {
        switch (officeApp)
        {
            case eOfficeApp.eOfficeApp_Word:
                return "Word.Application";

            case eOfficeApp.eOfficeApp_Excel:
                return "Excel.Application";

            case eOfficeApp.eOfficeApp_Outlook:
                return "Outlook.Application";

            case eOfficeApp.eOfficeApp_Access:
                return "Access.Application";

            case eOfficeApp.eOfficeApp_PowerPoint:
                return "Powerpoint.Application";

            default:
                return "";
        }
    }

    /// <summary>
    /// Only an exact match counts: "12" gives 2007, while " 12", "12.0" or an unlisted number such
    /// as "14" all give Unknown. The argument always comes from Substring, so it is never null
    /// here.
    /// </summary>
    private static eOfficeVersion StringToVersion(string versionString)
    {
        if (versionString.Equals("7"))
            return eOfficeVersion.eOfficeVersion_95;
        else if (versionString.Equals("8"))
            return eOfficeVersion.eOfficeVersion_97;
        else if (versionString.Equals("9"))
            return eOfficeVersion.eOfficeVersion_2000;
        else if (versionString.Equals("10"))
            return eOfficeVersion.eOfficeVersion_XP;
        else if (versionString.Equals("11"))
            return eOfficeVersion.eOfficeVersion_2003;
        else if (versionString.Equals("12"))
            return eOfficeVersion.eOfficeVersion_2007;

        else
            return eOfficeVersion.eOfficeVersion_Unknown;
    }

    public static eOfficeVersion GetApplicationVersion(eOfficeApp appToCheck)
    {
        string officeProgID = GetProgID(appToCheck);

        // Open the app's registry key.
        RegistryKey regKey = null;
        RegistryKey subKey = null;
        // When the ProgID key or its CurVer subkey is missing, OpenSubKey returns null and the
        // next call on it throws NullReferenceException. The catch below turns that into Unknown,
        // the same as any registry access error.
        try
        {
                // Open the office's root key.
                regKey = Registry.ClassesRoot.OpenSubKey(officeProgID, false);
                // Open the current version's subkey.
                subKey = regKey.OpenSubKey("CurVer", false);

                // Read the value.
                object val = subKey.GetValue(null);
                // GetValue(null) reads the key's unnamed default value. It is null when that value
                // is not set.
                if (val == null)
                {
                    return eOfficeVersion.eOfficeVersion_Unknown;
                }
                else
                {
                    // This is something like "Outlook.Application.10".
                    // Get the office version number as reported by the app.

                    // Find the position of the last period.
                    string officeVersion = val.ToString();
                    // For "Outlook.Application.10" the last period is at index 19, so
                    // Substring(20) yields "10", which maps to eOfficeVersion_XP. Without any
                    // period, pos is -1 and the whole string is compared, which gives Unknown
                    // unless the value is a bare number.
                    int pos = officeVersion.LastIndexOf('.');
                    // Get the next character.
                    int first = pos + 1;
                    string versionString = officeVersion.Substring(first);

                    return StringToVersion(versionString);
                }
            
        }
        catch (Exception)
        {
            // Something went wrong. (i.e., office not installed, ...)
            return eOfficeVersion.eOfficeVersion_Unknown;
        }
        finally
        {
            // Both keys are closed on every return.
            if (subKey != null) subKey.Close();
            if (regKey != null) regKey.Close();
        }
    }
    #endregion
}
