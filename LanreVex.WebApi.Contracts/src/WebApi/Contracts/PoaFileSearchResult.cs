using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts;

/// <summary>
/// A file found by the POA file search: the file and its document, without content or users.
/// </summary>
public class PoaFileSearchResult
{
    public int Id { get; set; }
    public string Name { get; set; }
    public int FileSize { get; set; }
    public int DocumentKey { get; set; }
    public string DocumentAcKey { get; set; }
    public string DocumentAcKeyView { get; set; }
}

public class PoaByDocumentsRequest
{
    public List<int> DocumentIds { get; set; }
    public int Length { get; set; }
}
