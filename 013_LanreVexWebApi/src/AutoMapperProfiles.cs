using AutoMapper;

namespace LanreVex.WebApi
{
    // Profiles Startup adds whose pieces are not compiled yet (README, "AutoMapper pieces (webapi-start)"):
    // each is built from the pieces that compile.
}
