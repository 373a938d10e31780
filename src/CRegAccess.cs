/// <summary>
/// Reads a string from the Windows registry under root\sub\section\subsection, which defaults to
/// HKEY_LOCAL_MACHINE\SOFTWARE\R-core\R, and takes the value name as the argument to GetValue.
/// </summary>
public class CRegAccess
{
    private string rootKey;
    private string subKey;
    private string sectKey;
    private string sectSubKey;
    private string Key;
    private string keyName;

    public CRegAccess()
    {
        rootKey = "HKEY_LOCAL_MACHINE";
        subKey = "SOFTWARE";
        sectKey = "R-core";
        sectSubKey = "R";
        Key = "";
    }

    public CRegAccess(string rKey, string sKey, string secKey, string secSubKey)
    {
        rootKey = rKey;
        subKey = sKey;
        sectKey = secKey;
        sectSubKey = secSubKey;
        keyName = rKey + "\\" + sKey + "\\" + secKey + "\\" + secSubKey;
    }

    public string GetValue(string varkey)
    {
        Key = varkey;
        string sValue = "";
        // If any path part or the value name is empty, the lookup is skipped and an empty string
        // is returned. The path is rebuilt from the four fields on every call.
        if (!string.IsNullOrEmpty(rootKey) && !string.IsNullOrEmpty(subKey) && !string.IsNullOrEmpty(sectKey) && !string.IsNullOrEmpty(sectSubKey) && !string.IsNullOrEmpty(Key))
        {
            keyName = rootKey + "\\" + subKey + "\\" + sectKey + "\\" + sectSubKey;
            sValue = (string)Microsoft.Win32.Registry.GetValue(keyName, Key, "");
        }
        return sValue;
    }

    public void SetKey(string strKey)
    {
        Key = strKey;
    }
}
