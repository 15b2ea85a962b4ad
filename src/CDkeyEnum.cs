/// <summary>
/// The flag of a CDKEY reply. Only success carries a message; the cdkey screen shows the other
/// flags (0 and 2 to 4) as status texts.
/// </summary>
public enum CDkeyEnum
{
    CDkey_SUCCESS = 1
}
