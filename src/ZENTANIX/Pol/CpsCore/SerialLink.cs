namespace ZENTANIX.Pol.CpsCore
{
}
