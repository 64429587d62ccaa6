/*
 * Holds the name of the main region as one shared constant.
 */
namespace Core.Infrastructure.Constants
{
    public class RegionConstants
    {
        public const string RegionMainArea = "MainRegion";
    }
}
