// Stand-in for the add-on web sites (www/wow.curseforge.com, media.forgecdn.net): builds every page, zip and
// image the program asks for from the local data folder, read at start (the markup the program's parsers read).
using System.Globalization;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Serves the pages, zips and images for three host names out of a data folder that the constructor
/// reads once. Get splits the request target into a path and a query, picks a builder by host and
/// path, and answers 404 for anything else. The listing and search builders share Sorted and
/// PageOf, so both order and page add-ons the same way, and every HTML page goes through Page and
/// Html. Each Addon holds its facts, the Author and Interface read from its main toc, and the zip
/// entries built from its folders. The self-update zips are built once and served unchanged
/// afterwards.
/// </summary>
class Site
{
    const string Www = "www.curseforge.com", Wow = "wow.curseforge.com", Media = "media.forgecdn.net";
    public static readonly string[] Hosts = { Www, Wow, Media };
    const int PageSize = 4;
    const string Avatars = "https://" + Media + "/avatars/", Attachments = "https://" + Media + "/attachments/";
    const string DateClass = "tip standard-date standard-datetime";
    const string DownloadClass = "button button--download button--cta button--icon align-center";
    static readonly (int, string, byte[]) NotFound = (404, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("Not Found\n"));

    readonly List<(string Href, string Name)> categories;
    readonly Dictionary<string, Addon> addons;
    readonly Dictionary<string, byte[]> images;
    readonly string version, clientLink1, clientLink2;
    readonly byte[] clientZip, selfUpdateZip;

    /// <summary>
    /// Throws if categories.txt, selfupdate.txt or the images or addons folder is missing, if
    /// selfupdate.txt has no version fact, or if any add-on folder fails to load. Lines of
    /// categories.txt without a bar are skipped, and only the first bar splits, so a name may
    /// contain one.
    /// </summary>
    public Site(string dir)
    {
        categories = File.ReadAllLines(Path.Combine(dir, "categories.txt")).Where(l => l.Contains('|'))
            .Select(l => l.Split('|', 2)).Select(p => (p[0].Trim(), p[1].Trim())).ToList();
        images = Directory.GetFiles(Path.Combine(dir, "images")).ToDictionary(f => Path.GetFileName(f), File.ReadAllBytes);
        // Add-ons are keyed by their folder name, which Addon also takes as its webname.
        addons = Directory.GetDirectories(Path.Combine(dir, "addons")).Select(d => new Addon(d)).ToDictionary(a => a.Webname);

        // Self-update: the client zip is made once so its md5 in the toc of the update zip always matches.
        var facts = ReadFacts(Path.Combine(dir, "selfupdate.txt"));
        version = facts.First(f => f.Key == "version").Value;
        // A fixed entry time gives every entry in both zips the same timestamp whenever the site
        // is started.
        var time = new DateTimeOffset(2019, 3, 1, 0, 0, 0, TimeSpan.Zero);
        clientZip = Zip(new[] { ("AddonUpdater/", null), ("AddonUpdater/readme.txt",
            Encoding.UTF8.GetBytes($"AddonUpdater {version}: the stand-in client package served by the local add-on site stand-in.\n")) }, time);
        clientLink1 = $"https://{Media}/files/addonupdater/AddonUpdaterV{version}.zip";
        clientLink2 = $"https://{Media}/files/addonupdater/mirror/AddonUpdaterV{version}.zip";
        var toc = new StringBuilder($"## Interface: 80000\n## Title: AddonUpdater\n##client_version:{version}\n");
        // Every fact except version goes into the toc as ##key:value in file order, duplicates
        // included; a line channel=beta, for example, becomes ##channel:beta.
        foreach (var (key, value) in facts.Where(f => f.Key != "version")) toc.Append($"##{key}:{value}\n");
        // The hash covers the exact clientZip bytes that the media host returns for both links,
        // written as lowercase hex.
        toc.Append($"##update_md5:{Convert.ToHexStringLower(MD5.HashData(clientZip))}\n");
        toc.Append($"##auto_download_client_link1:{clientLink1}\n##auto_download_client_link2:{clientLink2}\n");
        toc.Append($"##manual_download_client_link1:{clientLink1}\n##manual_download_client_link2:{clientLink2}\n");
        selfUpdateZip = Zip(new[] { ("AddonUpdater/", null), ("AddonUpdater/AddonUpdater.toc", Encoding.UTF8.GetBytes(toc.ToString())) }, time);
    }

    public (int Status, string Type, byte[] Body) Get(string host, string target)
    {
        int q = target.IndexOf('?');
        // Trailing slashes are trimmed, so "/wow/addons/" and "/wow/addons" match alike and a bare
        // "/" becomes empty. Query keys and values are percent-decoded, the first value of a
        // repeated key wins, and a pair without '=' gets an empty value;
        // "?search=deadly%20boss&page=2&page=3" gives search "deadly boss" and page "2".
        string path = (q < 0 ? target : target[..q]).TrimEnd('/');
        var query = (q < 0 ? "" : target[(q + 1)..]).Split('&').Where(p => p.Length > 0).Select(p => p.Split('=', 2))
            .GroupBy(p => Uri.UnescapeDataString(p[0])).ToDictionary(g => g.Key, g => Uri.UnescapeDataString(g.First().ElementAtOrDefault(1) ?? ""));
        // A missing or non-numeric page argument gives page 1; zero, negative or too-large pages
        // are clamped later by PageOf.
        int PageArg(string name) => int.TryParse(query.GetValueOrDefault(name), out int n) ? n : 1;

        if (host == Www)
        {
            if (path == "/wow/addons/search") return Html(SearchPage(query.GetValueOrDefault("search", "").Trim(), PageArg("wow-addons-page")));
            // Checked before the add-on paths, so a category href that also has the form
            // /wow/addons/<webname> is served as a listing.
            if (path == "/wow/addons" || categories.Any(c => c.Href == path)) return Html(ListingPage(path, PageArg("page")));
            var parts = path.Split('/');   // "", "wow", "addons", webname, ...
            if (parts.Length >= 4 && parts[1] == "wow" && parts[2] == "addons" && addons.TryGetValue(parts[3], out var a))
            {
                if (parts.Length == 4) return Html(DetailPage(a));
                if (parts[4] == "download") return (200, "application/zip", Zip(a.Entries, DateTimeOffset.FromUnixTimeSeconds(a.Updated).ToLocalTime()));
                if (parts.Length == 5 && parts[4] == "screenshots") return Html(ScreenshotsPage(a));
            }
        }
        else if (host == Wow)
        {
            if (path == "/projects/addonupdater") return Html(Page("AddonUpdater - Projects - CurseForge",
                $"<h1>AddonUpdater</h1>\n<p>Latest release: {version}</p>\n<a href=\"/projects/addonupdater/files/latest\">AddonUpdaterV{version}.zip</a>\n"));
            if (path == "/projects/addonupdater/files/latest") return (200, "application/zip", selfUpdateZip);
        }
        else if (host == Media)
        {
            string url = $"https://{Media}{path}";
            // Client links are compared as full https URLs rebuilt from the trimmed path, so any
            // query string is ignored.
            if (url == clientLink1 || url == clientLink2) return (200, "application/zip", clientZip);
            int slash = path.LastIndexOf('/');
            // For "/attachments/thumbnails/a.png" this gives folder "/attachments/thumbnails" and
            // file "a.png". A path with no slash, such as the empty root, gives an empty folder
            // and so falls through to 404.
            string folder = path[..Math.Max(slash, 0)], file = path[(slash + 1)..];
            // Images are looked up by file name alone, so a thumbnail and its full picture are the
            // same bytes. The content type comes from the extension, and any other extension gets
            // octet-stream.
            if (folder is "/avatars" or "/attachments" or "/attachments/thumbnails" && images.TryGetValue(file, out var image))
                return (200, Path.GetExtension(file).ToLowerInvariant() switch
                {
                    ".png" => "image/png", ".gif" => "image/gif", ".jpg" or ".jpeg" => "image/jpeg", _ => "application/octet-stream"
                }, image);
        }
        return NotFound;
    }

    // Category nav plus one page of the add-ons in that category (or below it), with the pager.
    string ListingPage(string href, int page)
    {
        // The prefix test adds a trailing slash so that "/wow/addons/bag" does not match
        // "/wow/addons/bags". For "/wow/addons", every add-on whose category lies under it is
        // listed.
        var found = Sorted(addons.Values.Where(a => a.Category == href || a.Category.StartsWith(href + "/", StringComparison.Ordinal)));
        var items = PageOf(found, ref page, out int pages);
        var body = new StringBuilder("<nav class=\"slideout--listing hidden\">\n");
        // An href with exactly three slashes, such as "/wow/addons/bags", is marked up as a root
        // category with an avatar; deeper hrefs get only a name.
        foreach (var (catHref, name) in categories)
            body.Append(catHref.Count(c => c == '/') == 3
                ? $"<a href=\"{catHref}\"><div class=\"category__avatar-container\"><img src=\"{Avatars}category.png\"></div><p class=\"category__title strong category--root\">{name}</p><p class=\"category__name\">{name}</p></a>\n"
                : $"<a href=\"{catHref}\"><p class=\"category__name\">{name}</p></a>\n");
        body.Append("</nav>\n<ul>\n");
        // The pager uses the page after PageOf has clamped it, so the span marks the page actually
        // shown.
        for (int n = 1; n <= pages; n++)
            body.Append(n == page ? $"<li class=\"b-pagination-item\"><span>{n}</span></li>\n"
                                  : $"<li class=\"b-pagination-item\"><a href=\"{href}?page={n}\">{n}</a></li>\n");
        body.Append("</ul>\n<ul>\n");
        foreach (var a in items)
            body.Append($"""
                <li class="project-list-item">
                  <figure class=""><img src="{Avatars}{a.Icon}" alt="{a.Name}"></figure>
                  <div class="list-item__details xs-mg-r-1">
                    <h2>{a.Name}</h2>
                    <span class="has--icon count--download">{a.Downloads}</span>
                    <span class="has--icon date--updated"><abbr class="{DateClass}" data-epoch="{a.Updated}">{Date(a.Updated)}</abbr></span>
                    <span class="has--icon date--created"><abbr class="{DateClass}" data-epoch="{a.Created}">{Date(a.Created)}</abbr></span>
                    <div class="list-item__description"><p>{a.Description}</p></div>
                  </div>
                  <div class="list-item__actions"><a class="{DownloadClass}" href="/wow/addons/{a.Webname}/download">Download</a></div>
                </li>

                """);
        body.Append("</ul>\n");
        return Page("World of Warcraft Addons - CurseForge", body.ToString());
    }

    // Search: every word must occur in the name, webname or description; the "Addons (N)" header only when N > 0.
    string SearchPage(string words, int page)
    {
        // A null separator splits on any whitespace. With no words at all, All holds for every
        // add-on, so a blank search lists everything.
        var list = words.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries);
        var found = Sorted(addons.Values.Where(a => list.All(w => a.Name.Contains(w, StringComparison.OrdinalIgnoreCase)
            || a.Webname.Contains(w, StringComparison.OrdinalIgnoreCase) || a.Description.Contains(w, StringComparison.OrdinalIgnoreCase))));
        if (found.Count == 0) return Page("Search - CurseForge", "<p>No results</p>\n");
        // The header counts every match, not only those on this page. No pager is written, because
        // the page total from PageOf is discarded.
        var body = new StringBuilder($"<a href=\"#addons\">Addons ({found.Count})</a>\n<ul>\n");
        foreach (var a in PageOf(found, ref page, out _))
            body.Append($"""
                <li class="project-list-item">
                  <div class="list-item__avatar"><img src="{Avatars}{a.Icon}" alt=""></div>
                  <div class="list-item__details xs-mg-r-1">
                    <h2 class="list-item__title strong mg-b-05">{a.Name}</h2>
                    <span class="has--icon count--download">{a.Downloads}</span>
                    <span class="has--icon date--updated"><abbr class="{DateClass}" data-epoch="{a.Updated}">{Date(a.Updated)}</abbr></span>
                    <span class="has--icon date--created"><abbr class="{DateClass}" data-epoch="{a.Created}">{Date(a.Created)}</abbr></span>
                    <div class="list-item__description"><p title="{a.Description}">{a.Description}</p></div>
                  </div>
                  <div class="list-item__actions"><a class="{DownloadClass}" href="/wow/addons/{a.Webname}/download">Download</a></div>
                </li>

                """);
        body.Append("</ul>\n");
        return Page("Search - CurseForge", body.ToString());
    }

    // Detail page: header with game version and the updated abbr; infobox with Updated first, Created, Total Downloads, Author.
    static string DetailPage(Addon a) => Page($"{a.Name} - Addons - World of Warcraft - CurseForge", $"""
        <h1>{a.Name}</h1>
        <div class="project-header__details">
          <span class="stats--game-version">Game Version: {a.GameVersion}</span>
          <abbr class="{DateClass}" data-epoch="{a.Updated}">{Date(a.Updated)}</abbr>
        </div>
        <div class="pd-1 infobox__content">
          <p><span>Updated:</span><span><abbr class="{DateClass}" data-epoch="{a.Updated}">{Date(a.Updated)}</abbr></span></p>
          <p><span>Created:</span><span><abbr class="{DateClass}" data-epoch="{a.Created}">{Date(a.Created)}</abbr></span></p>
          <p><span>Total Downloads:</span><span>{a.Downloads}</span></p>
          <p><span class="member__title">Author:</span><span class="member__name"><a href="/members/{a.Author.ToLowerInvariant().Replace(' ', '-')}">{a.Author}</a></span></p>
        </div>
        <div class="project-description"><p>{a.Description}</p></div>

        """);

    // Screenshots page: the cover line, then for each screenshot a container line followed by its thumbnail line.
    static string ScreenshotsPage(Addon a)
    {
        var body = new StringBuilder($"<img class=\"aspect_fill\" src=\"{Avatars}{a.Icon}\" alt=\"cover\">\n<h1>{a.Name}</h1>\n");
        foreach (var shot in a.Screenshots)
            body.Append($"<a class=\"screenshot__container\" href=\"{Attachments}{shot}\" data-featherlight=\"image\">\n" +
                        $"<img class=\"screenshot__thumb\" src=\"{Attachments}thumbnails/{shot}\" alt=\"\">\n</a>\n");
        return Page($"{a.Name} - Screenshots - CurseForge", body.ToString());
    }

    /// <summary>
    /// Most downloads come first, and ties go by webname, so listing and search order do not depend
    /// on dictionary order.
    /// </summary>
    static List<Addon> Sorted(IEnumerable<Addon> list) => list.OrderByDescending(a => a.Downloads).ThenBy(a => a.Webname).ToList();

    // Pages past the end show the last page, so every page a client can ask for holds at least one item.
    static List<Addon> PageOf(List<Addon> all, ref int page, out int pages)
    {
        // With 9 add-ons, pages = (9 + 3) / 4 = 3, so a request for page 5 becomes page 3 and
        // shows the ninth add-on alone. With no add-ons, pages is 1 and page 1 is empty.
        pages = Math.Max(1, (all.Count + PageSize - 1) / PageSize);
        page = Math.Clamp(page, 1, pages);
        return all.Skip((page - 1) * PageSize).Take(PageSize).ToList();
    }

    /// <summary>
    /// Title and body are inserted as they are, without HTML escaping, so text from the data folder
    /// appears exactly as written.
    /// </summary>
    static string Page(string title, string body) =>
        $"<!DOCTYPE html>\n<html>\n<head>\n<meta charset=\"utf-8\">\n<title>{title}</title>\n</head>\n<body>\n{body}</body>\n</html>\n";

    static (int, string, byte[]) Html(string page) => (200, "text/html; charset=utf-8", Encoding.UTF8.GetBytes(page));

    /// <summary>
    /// Formats the epoch at offset zero, whereas the download zip uses local time; month names come
    /// from the invariant culture whatever the machine's culture.
    /// </summary>
    static string Date(long epoch) => DateTimeOffset.FromUnixTimeSeconds(epoch).ToString("MMM d, yyyy", CultureInfo.InvariantCulture);

    // Deflate zip with "/" separators; a null body makes a folder entry.
    static byte[] Zip(IEnumerable<(string Name, byte[]? Data)> entries, DateTimeOffset time)
    {
        var ms = new MemoryStream();
        // leaveOpen keeps ms readable after the archive is disposed. Disposal has to come before
        // ToArray because it writes the zip's central directory.
        using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, leaveOpen: true))
            foreach (var (name, data) in entries)
            {
                var entry = zip.CreateEntry(name, CompressionLevel.Optimal);
                entry.LastWriteTime = time;
                if (data != null) using (var s = entry.Open()) s.Write(data);
            }
        return ms.ToArray();
    }

    /// <summary>
    /// Lines without '=' and lines starting with # are dropped. Only the first '=' splits, so a
    /// value may contain more, and a # after leading spaces does not mark a comment.
    /// </summary>
    internal static List<(string Key, string Value)> ReadFacts(string file) =>
        File.ReadAllLines(file).Where(l => l.Contains('=') && !l.StartsWith('#'))
            .Select(l => (l[..l.IndexOf('=')].Trim(), l[(l.IndexOf('=') + 1)..].Trim())).ToList();
}

// One add-on: data/addons/<webname>/site.txt (facts) plus its game folders, each with <Folder>.toc.
class Addon
{
    public string Webname, Name, Category, Description, Icon, Author, GameVersion;
    public long Updated, Created, Downloads;
    public string[] Screenshots;
    /// <summary>
    /// Zip entries as (path, bytes), with a null body for folders; Get zips these again on every
    /// download.
    /// </summary>
    public List<(string Name, byte[]? Data)> Entries = new();

    public Addon(string dir)
    {
        Webname = Path.GetFileName(dir);
        // ToDictionary throws if a key repeats, and the indexers below throw if name, category,
        // description, icon, updated, created or downloads is missing.
        var f = Site.ReadFacts(Path.Combine(dir, "site.txt")).ToDictionary(p => p.Key, p => p.Value);
        Name = f["name"]; Category = f["category"]; Description = f["description"]; Icon = f["icon"];
        Updated = long.Parse(f["updated"]); Created = long.Parse(f["created"]); Downloads = long.Parse(f["downloads"]);
        // Comma-separated file names, trimmed, with empty items dropped; if the fact is absent
        // there are no screenshots.
        Screenshots = f.GetValueOrDefault("screenshots", "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        // Only subfolders are collected, so site.txt never goes into the zip. Ordinal order makes
        // the first folder the same on every system.
        var folders = Directory.GetDirectories(dir).Select(d => Path.GetFileName(d)!).Order(StringComparer.Ordinal).ToList();
        // Without a main fact the first folder is used; an add-on with neither throws.
        string main = f.GetValueOrDefault("main") ?? folders[0];
        // Each key is the text between ## and the first colon, trimmed, so "## Interface: 80100"
        // gives Interface = 80100. A repeated key throws.
        var toc = File.ReadAllLines(Path.Combine(dir, main, main + ".toc")).Where(l => l.StartsWith("##") && l.Contains(':'))
            .ToDictionary(l => l[2..l.IndexOf(':')].Trim(), l => l[(l.IndexOf(':') + 1)..].Trim());
        Author = toc.GetValueOrDefault("Author", "unknown");
        int iface = int.Parse(toc.GetValueOrDefault("Interface", "80000"));
        // Interface packs major, minor and patch as decimal digits: 80100 gives 8.1.0, and 11302
        // gives 1.13.2.
        GameVersion = $"{iface / 10000}.{iface / 100 % 100}.{iface % 100}";
        foreach (var folder in folders)
        {
            string root = Path.Combine(dir, folder);
            // Each game folder and every subfolder becomes an entry with a trailing slash, its
            // path taken relative to the add-on folder with / separators, such as "Foo/Libs/".
            foreach (var d in Directory.GetDirectories(root, "*", SearchOption.AllDirectories).Prepend(root))
                Entries.Add((Path.GetRelativePath(dir, d).Replace('\\', '/') + "/", null));
            foreach (var file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
                Entries.Add((Path.GetRelativePath(dir, file).Replace('\\', '/'), File.ReadAllBytes(file)));
        }
        // The ordinal sort puts every folder entry before the entries inside it, since a child
        // path starts with its parent's name, and makes the order independent of how the file
        // system lists files.
        Entries.Sort((x, y) => string.CompareOrdinal(x.Name, y.Name));
    }
}
