/// <summary>Checks of licence serial numbers.</summary>
public static class Licensing
{
    /// <summary>
    /// Decides whether a serial is valid and for which edition. The format of a valid serial
    /// appears nowhere in this code, so no serial can be recognised: every serial is answered as
    /// not valid, and registration and activation stop there.
    /// </summary>
    public static Misc.serial_parse_result serial_parse(string serial)
    {
        return Misc.serial_parse_result.Spr_bad;
    }
}
