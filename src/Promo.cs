/// <summary>
/// Promotion IDs with non-consecutive values; ParseJSON uses None, which is -1, as its fallback.
/// </summary>
public enum Promo
{
    None = -1,
    ECDS_1 = 1,
    ECDS_2 = 2,
    SUV_1 = 3,
    SUV_2 = 4,
    NY_1 = 8,
    SF_1 = 9
}
