/*
 * Returns an id, an error flag and a text, held as public fields rather than properties.
 */
namespace LanreVex.WebApi.Contracts
{
    public class SubjectUpdateResponse
    {
        public string SubjectId;
        public bool ShowError;
        public string Saving;
    }
}
