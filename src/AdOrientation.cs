/// <summary>
/// Horizontal or vertical orientation; HORIZONTAL is the default zero value.
/// </summary>
public enum AdOrientation
{
    HORIZONTAL, 
    VERTICAL, 
}
