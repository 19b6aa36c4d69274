namespace ZENTANIX.Pol.RW
{
}
