namespace LanreVex.WebApiDomain.Models
{
}
