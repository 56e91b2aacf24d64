/// <summary>
/// Gender values an ad request can carry; UNKNOWN is the default zero value.
/// </summary>
public enum AdGender
{
    UNKNOWN, 
    MALE, 
    FEMALE, 
}
