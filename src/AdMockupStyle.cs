/// <summary>
/// Two styles, dark or light; DARK is the default zero value.
/// </summary>
public enum AdMockupStyle
{
    DARK, 
    LIGHT, 
}
