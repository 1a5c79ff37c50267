/*
 * Declares one parameterless read that returns THfSetResurs records as an IEnumerable.
 */
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IThfSetResursManager
    {
        IEnumerable<THfSetResurs> Get();
    }
}
