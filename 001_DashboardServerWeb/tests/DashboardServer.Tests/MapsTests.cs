/*
 * Exercises the map data service: tile packages uploaded as zips, which are served only after a
 * confirmed upload, restoring the backed-up tiles, and the company icon with its derived copies.
 * Zip builds packages in memory from a tile and a small image shipped in the site folder.
 * FileParam wraps bytes as base64 for an upload, Map calls an operation and returns the single
 * element of its answer, and TileUri turns a nil answer into null.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using static DashboardServer.Tests.BackEnd;

namespace DashboardServer.Tests
{
    /// <summary>Offline map tiles and the company icon through RadMapDataService.svc.</summary>
    public class MapsTests : IClassFixture<BackEnd>
    {
        readonly BackEnd _backEnd;

        public MapsTests(BackEnd backEnd)
        {
            _backEnd = backEnd;
            Assert.True(_backEnd.LoginAdmin());
        }

        /// <summary>A valid 256x256 tile and a 16x16 image, as shipped with the site.</summary>
        byte[] Tile => File.ReadAllBytes(Path.Combine(_backEnd.SiteDir, "Maps", "Backup", "os_0_0_0.png"));
        byte[] SmallImage => File.ReadAllBytes(Path.Combine(_backEnd.SiteDir, "Icons", "System", "exclamation.png"));

        /// <summary>
        /// The archive is disposed before ToArray so its central directory is written into the
        /// stream; ToArray still works after the MemoryStream is closed.
        /// </summary>
        static byte[] Zip(params (string name, byte[] data)[] entries)
        {
            var stream = new MemoryStream();
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Create))
                foreach (var (name, data) in entries)
                    using (var entry = zip.CreateEntry(name).Open()) entry.Write(data);
            return stream.ToArray();
        }

        static XElement FileParam(string parameter, string name, byte[] data) => P(parameter, new object[] { D("BinaryBuffer", Convert.ToBase64String(data)), D("FileName", name) });

        /// <summary>
        /// SingleOrDefault gives null when the response carries no result element and throws if
        /// there are several.
        /// </summary>
        XElement Map(string operation, params object[] parameters) => _backEnd.Call("RadMapDataService", operation, parameters).Elements().SingleOrDefault();

        string TileUri(int zoom, int x, int y)
        {
            var uri = Map("GetTileUri", P("zoomLevel", zoom), P("tilePositionX", x), P("tilePositionY", y));
            // A tile with no file comes back marked with xsi:nil; any such marker yields null,
            // otherwise the relative address such as Maps/Tiles/os_5_5_3.png.
            return uri.Attribute(XName.Get("nil", "http://www.w3.org/2001/XMLSchema-instance")) == null ? uri.Value : null;
        }

        [Fact]
        public void UploadedTilesArePublishedOnConfirmAndRestoreBringsBackTheBackup()
        {
            // Names read os_x_y_zoom.png: os_5_5_3.png is asked for below as zoom 3, x 5, y 5. An
            // empty message text means nothing was reported.
            var messages = Map("UploadFile", FileParam("request", "TILES_two.zip", Zip(("os_5_5_3.png", Tile), ("os_6_5_3.png", Tile))));
            Assert.Equal("", messages.Value);
            // Before confirmation the uploaded tile is not served.
            Assert.Null(TileUri(3, 5, 5));

            Map("ConfirmUploadFile", P("requestfilename", "TILES_two.zip"), P("confirmed", true));
            Assert.Equal("Maps/Tiles/os_5_5_3.png", TileUri(3, 5, 5));
            Assert.Equal(Tile, _backEnd.GetBytes(TileUri(3, 5, 5)));
            Assert.NotNull(TileUri(3, 6, 5));

            // Restoring drops the uploaded tile while the backed-up tile at zoom 1, x 1, y 1 is
            // served again.
            Map("RestoreMaps");
            Assert.Null(TileUri(3, 5, 5));
            Assert.NotNull(TileUri(1, 1, 1));
        }

        [Fact]
        public void DroppedUploadPublishesNothing()
        {
            Map("UploadFile", FileParam("request", "TILES_dropped.zip", Zip(("os_7_7_4.png", Tile))));
            Map("ConfirmUploadFile", P("requestfilename", "TILES_dropped.zip"), P("confirmed", false));
            // Confirming with false discards the package, so its tile is never served.
            Assert.Null(TileUri(4, 7, 7));
        }

        [Fact]
        public void WrongSizedTileAndWrongPackageNameAreRefused()
        {
            // The 16x16 entry is reported by name but does not block the valid tile beside it once
            // confirmed.
            var messages = Map("UploadFile", FileParam("request", "TILES_small.zip", Zip(("os_8_8_5.png", SmallImage), ("os_9_8_5.png", Tile)))).Value;
            Assert.Contains("os_8_8_5.png: the image must be 256x256 pixels.", messages);
            Map("ConfirmUploadFile", P("requestfilename", "TILES_small.zip"), P("confirmed", true));
            Assert.Null(TileUri(5, 8, 8));
            Assert.NotNull(TileUri(5, 9, 8));

            // The same kind of content under the name maps.zip is refused outright.
            Assert.Contains("not supported", Assert.Throws<SoapFault>(() => Map("UploadFile", FileParam("request", "maps.zip", Zip(("os_1_1_6.png", Tile))))).Message);
        }

        [Fact]
        public void CompanyIconIsStoredWithItsGrayscaleAndWarningCopiesAndCleared()
        {
            // Each answer item's last child holds an address relative to the site folder, possibly
            // followed by a query after '?'.
            var addresses = Map("SetCompanyIcon", FileParam("uploadRequestInfo", "logo.png", Tile)).Elements().Select(e => e.Elements().Last().Value).ToList();
            Assert.Equal(3, addresses.Count);
            var files = addresses.Select(a => Path.Combine(_backEnd.SiteDir, a.Split('?')[0])).ToList();
            Assert.All(files, f => Assert.True(File.Exists(f), f));
            // One png upload gives three files: the icon, a grayscale copy and a copy with an
            // error sign.
            Assert.Equal(new[] { "companyIcon.png", "companyIconGrayscale.png", "companyIconOverlayErrorSign.png" }, files.Select(Path.GetFileName));
            var icons = _backEnd.Result("GetCompany").Element(Data + "IconsUri").Elements().Select(e => e.Elements().Last().Value);
            Assert.Equal(addresses, icons);

            // A .txt upload faults and leaves no icon file with that extension.
            Assert.Throws<SoapFault>(() => Map("SetCompanyIcon", FileParam("uploadRequestInfo", "notes.txt", Tile)));
            Assert.False(File.Exists(Path.Combine(_backEnd.SiteDir, "Icons", "companyIcon.txt")));

            // Clearing removes all three files and empties IconsUri in GetCompany.
            Map("ClearCompanyIcon");
            Assert.All(files, f => Assert.False(File.Exists(f), f));
            Assert.Empty(_backEnd.Result("GetCompany").Element(Data + "IconsUri").Elements());
        }
    }
}
