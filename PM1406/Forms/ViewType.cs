/*
 * Enumerates the screens the application can switch between, from the main view through options
 * and about.
 */
namespace PM1406.Forms
{
    public enum ViewType
    {
        MAIN,
        NOT_CONNECTED,
        MEASURE_BACKGROUND,
        CHECK_BACKGROUND,
        SELECT_DENSITY,
        MEASURE_ACTIVITY,
        BROWSE_SAMPLE,
        VIEW_STANDARDS,
        MANAGE_CONFIGURATIONS,
        OPTIONS,
        ABOUT,
    }
}
