using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;

namespace LanreVex.WebApiDomain.MasterModels;

/// <summary>
/// Creates master contexts on the server named by the RaMasterConnection connection string.
/// </summary>
public interface IMasterContextFactory
{
    MasterContext Create();
}

public class MasterContextFactory : IMasterContextFactory
{
    private readonly IConfiguration _configuration;

    public MasterContextFactory(IConfiguration configuration)
    {
        _configuration = configuration;
    }

    public MasterContext Create()
    {
        return new MasterContext(new DbContextOptionsBuilder<MasterContext>()
            .UseSqlServer(_configuration.GetConnectionString("RaMasterConnection")).Options);
    }
}
