/// <summary>
/// Resolves asset names and bundle names to entries, and reports bundles that failed to open.
/// </summary>
public interface ABFetcher
{ 
    AB.ABIndexer GetABIndexer(string name);
    AB GetAbByBundle(string bundle);
    void BundleFailed(string bundle);
}
