/*
 * Eight named values, numbered from zero in declared order, ending with Custom.
 */
namespace RalneTec.model
{
    public enum ALTAVELUnit
    {
        Meldestelle,
        Gasdispatching,
        GasBackoffice,
        Mittelspannung,
        Hochspannung,
        StromBackoffice,
        Supervisor,
        Custom
    }
}
