using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// One bundle of the manifest: its file name, the bundles it depends on and the assets it holds.
/// A manifest line is "bundle|dependency,dependency|prefix|asset,asset"; each asset's full path is
/// prefix + asset, and Simplify moves the folders the assets share into prefix.
/// </summary>
public class AB
{
    public string bundle;
    public string[] dependencies = new string[0];
    public string prefix = string.Empty;
    public string[] assets = new string[0];

    /// <summary>
    /// Finds a bundle by the name of an asset it holds: name is the asset's file name (as
    /// ResManager.GetABIndexer("OutScript.bytes") asks), Asset its full path.
    /// </summary>
    public class ABIndexer
    {
        public readonly string name;
        public readonly AB ab;
        private readonly string asset;

        public ABIndexer(string asset, AB ab)
        {
            // The full path is kept, so it stays the same after Simplify moves folders into prefix.
            this.asset = ab.prefix + asset;
            this.ab = ab;
            name = Path.GetFileName(asset);
        }

        public string Asset
        {
            get { return asset; }
        }
    }

    /// <summary>
    /// Reads one manifest line; null when it is blank or not four fields with a bundle name.
    /// </summary>
    public static AB Parse(string line)
    {
        if (string.IsNullOrEmpty(line) || line.Trim().Length == 0)
        {
            return null;
        }
        string[] fields = line.Trim().Split('|');
        if (fields.Length != 4 || fields[0].Length == 0)
        {
            return null;
        }
        AB ab = new AB();
        ab.bundle = fields[0];
        ab.dependencies = SplitList(fields[1]);
        ab.prefix = fields[2];
        ab.assets = SplitList(fields[3]);
        return ab;
    }

    private static string[] SplitList(string field)
    {
        return field.Length == 0 ? new string[0] : field.Split(',');
    }

    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append(bundle).Append('|');
        sb.Append(string.Join(",", dependencies)).Append('|');
        sb.Append(prefix).Append('|');
        sb.Append(string.Join(",", assets));
        return sb.ToString();
    }

    /// <summary>
    /// Moves the folders every asset path starts with into prefix, so each asset keeps only the
    /// rest of its path.
    /// </summary>
    public void Simplify()
    {
        if (assets.Length == 0)
        {
            return;
        }
        int common = assets[0].LastIndexOf('/') + 1;
        for (int i = 1; i < assets.Length && common > 0; i++)
        {
            int len = 0;
            while (len < common && len < assets[i].Length && assets[i][len] == assets[0][len])
            {
                len++;
            }
            common = assets[0].LastIndexOf('/', len > 0 ? len - 1 : 0) + 1;
            if (len == 0)
            {
                common = 0;
            }
        }
        if (common == 0)
        {
            return;
        }
        prefix += assets[0].Substring(0, common);
        List<string> rest = new List<string>();
        foreach (string asset in assets)
        {
            rest.Add(asset.Substring(common));
        }
        assets = rest.ToArray();
    }
}
