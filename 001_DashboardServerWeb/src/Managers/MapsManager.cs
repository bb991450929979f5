/*
 * Manages offline map tiles and the company icon on disk under the web application's physical
 * path. A tile package goes into UploadFile, is written to a temp_<name> folder under Maps/Tiles
 * and unpacked, and is then checked by VerifyBeforePublish. That check copies valid new 256x256
 * PNG tiles into a verified_<name> folder and collects problems in the shared VerificationErrors
 * list. ConfirmUploadFile later moves those tiles into Maps/Tiles or discards them, so it must
 * follow UploadFile with the same file name. GetTileUri serves stored tiles, RestoreMaps refills
 * the tiles from Maps\Backup, and SetCompanyIcon stores an uploaded image plus grayscale and
 * warning-overlay copies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Web.Hosting;
using DashboardServer.Web;
using DashboardServer.Web.DataObjects;
using PropertiesHelper.Resources.Messages;
using PropertiesHelper.Resources.Exceptions;
using CommonServersLib;
using Ionic.Zip;
using System.Globalization;
using System.Drawing;
using System.Drawing.Imaging;

namespace DashboardServer.Web.Managers
{
    public class MapsManager
    {
        #region private field
        private const string TILE_RELATIVE_DIR = @"Maps/Tiles";
        private const string BACKUP_RELATIVE_DIR = @"Maps\Backup";
        private const string TILE_FILE_NAME_FORMAT = "os_{x}_{y}_{zoom}.png";
        private const int TILE_DIMENSION_WIDTH = 256;
        private const int TILE_DIMENSION_HEIGHT = 256;
        private const string TILE_FILE_EXTENTION = ".png";
        /// <summary>
        /// Compared against the raw byte count of the upload, so 10,000,000 bytes is allowed and
        /// 10,000,001 is refused; the error message shows it as 10000KB.
        /// </summary>
        private const int MAX_TILES_FILE_SIZE_IN_BYTES = 10000000; //10MB
        private const string COMPRESSED_FILE_NAME_PREFIX = "TILES_";
        /// <summary>
        /// Has two roles: GetErrorMesage lists at most this many errors, and a package is rejected
        /// only when the error count goes above it, so 10 errors still pass.
        /// </summary>
        private const int COMPRESSED_FILE_MAX_ERRORS_ALLOWED = 10;
        /// <summary>
        /// GetTileUri returns null for any zoom above this, so only zoom levels up to 8 are served
        /// from local files.
        /// </summary>
        private const int MAX_OFFLINE_ZOOM_LEVEL = 8;
        private const string ICON_RELATIVE_DIR = "Icons";
        private const int MAX_ICON_FILE_SIZE_IN_BYTES = 256000;
        /// <summary>
        /// Relative to the Icons folder. It sits in a subfolder, so the non-recursive clear in
        /// ClearCompanyIcon leaves it in place.
        /// </summary>
        private const string ICON_WARNING = @"System/exclamation.png";
        /// <summary>
        /// Compared with the lowercased text after the last dot of an uploaded icon name.
        /// </summary>
        private static readonly string[] ICON_FILE_EXTENTIONS = { "png", "jpg", "jpeg", "gif", "bmp" };

        private static MapsManager _instance;
        /// <summary>
        /// Lazily creates the single instance on first access; the private constructor leaves no
        /// other way to get one.
        /// </summary>
        public static MapsManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new MapsManager();
                }
                return _instance;
            }
        }
        #endregion private field

        #region private method
        /// <summary>
        /// Shared by every upload handled through the single instance. PrepareNewTiles clears it
        /// before each verification, and GetErrorMesage reads it afterwards.
        /// </summary>
        private List<string> VerificationErrors = new List<string>();

        private MapsManager()
        {
            
        }

        /// <summary>
        /// Builds one line per error, each starting with a new line and "&gt; ". For 12 errors it
        /// lists the first 10 and adds "(More...)"; with no errors it returns an empty string.
        /// </summary>
        private string GetErrorMesage()
        {
            string ret = "";
            for (int i = 0; i < Math.Min(COMPRESSED_FILE_MAX_ERRORS_ALLOWED, VerificationErrors.Count); i++)
            {
                ret += Environment.NewLine + "> " + VerificationErrors[i];
            }
            if (VerificationErrors.Count > COMPRESSED_FILE_MAX_ERRORS_ALLOWED)
            {
                ret += Environment.NewLine + "(More...)";
            }
            return ret;
        }

        /// <summary>
        /// The verified_&lt;name&gt; folder holds tiles that passed checks and await confirmation.
        /// Calling it with an empty folder and "*" gives the search pattern "verified_*" used by
        /// ClearTempMapFolders.
        /// </summary>
        private string GetVerifiedFolder(string strTargetFolder, string fileName)
        {
            return Path.Combine(strTargetFolder, string.Format("verified_{0}", fileName));
        }

        /// <summary>
        /// A name the client sends must be a file name alone, so the folders and files made from it
        /// stay inside the tiles folder.
        /// </summary>
        private static bool IsFileNameOnly(string fileName)
        {
            return fileName.IndexOfAny(new[] { '/', '\\' }) < 0;
        }

        /// <summary>
        /// Each upload gets its own temp_&lt;name&gt; folder, and ClearTempMapFolders finds these
        /// folders with the "temp_*" pattern built the same way.
        /// </summary>
        private string GetTempFolder(string strTargetFolder, string filename)
        {
            return Path.Combine(strTargetFolder, string.Format("temp_{0}", filename));
        }

        private string GetTargetFolder()
        {
            return Path.Combine(HostingEnvironment.ApplicationPhysicalPath, TILE_RELATIVE_DIR);
        }
        private string GetIconsFolder()
        {
            return Path.Combine(HostingEnvironment.ApplicationPhysicalPath, ICON_RELATIVE_DIR);
        }

        /// <summary>
        /// Unpacks the package found in the temp folder and verifies its contents into the verified
        /// folder. It returns the error text, which is empty when every file passed. On success the
        /// temp folder is removed and the verified folder is left for ConfirmUploadFile. On any
        /// failure the package and temp folder are removed and the exception is rethrown.
        /// </summary>
        private string PrepareNewTiles(string compressedFileName, string strTempFolder, string strTargetFolder)
        {
            string strFilePath = Path.Combine(strTempFolder, compressedFileName);
            string strVerifiedFolder = GetVerifiedFolder(strTargetFolder, compressedFileName);
            string ret = null;
            try
            {
                FileInfo fi = new FileInfo(strFilePath);
                // Non-zip files go to Decompress, which always ends by throwing, so only .zip
                // packages get past this switch.
                switch (fi.Extension)
                {
                    case ".zip":
                        DecompressZipFile(fi);
                        break;
                    default:
                        Decompress(fi);
                        break;
                }
                //delete the compressed file after decompression
                File.Delete(strFilePath);
                // The list is shared state, so errors from an earlier upload must be dropped
                // before this one is checked.
                VerificationErrors.Clear();
                VerifyBeforePublish(strTempFolder, strTargetFolder, strVerifiedFolder);
                ret = GetErrorMesage();
                // Rejects the package once the error count is over the limit. The verified folder
                // is deleted here, and the throw then lands in the catch below, which removes the
                // temp folder.
                if (VerificationErrors.Count > COMPRESSED_FILE_MAX_ERRORS_ALLOWED) // clean temp and verified folder if detected error in the file
                {
                    ClearDirectory(strVerifiedFolder, true);
                    Directory.Delete(strVerifiedFolder);
                    throw new InvalidDataException(ret);
                }
                ClearDirectory(strTempFolder, true);
                // The temp folder can keep subfolders from the archive, and ClearDirectory empties
                // them without removing them, so the recursive delete is needed.
                Directory.Delete(strTempFolder, true);
            }
            catch (Exception ex)
            {
                LogDebug.Write(ConfigurationManager.Instance.IsDebugLogEnabled, ex);
                if (File.Exists(strFilePath))
                {
                    File.Delete(strFilePath);
                }
                if (Directory.Exists(strTempFolder))
                {
                    ClearDirectory(strTempFolder, true);
                    Directory.Delete(strTempFolder, true);
                }
                throw;
            }
            return ret;
        }

        /// <summary>
        /// Runs when the upload is confirmed. It moves every file from verified_&lt;name&gt;
        /// straight into Maps/Tiles. The verified folder holds only files, so the non-recursive
        /// Delete succeeds once the folder is cleared. If a move fails, files already moved stay in
        /// place and the rest are discarded with the folder.
        /// </summary>
        private void AddNewTiles(string compressedFileName, string strTargetFolder)
        {
            string strVerifiedFolder = GetVerifiedFolder(strTargetFolder, compressedFileName);
            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(strVerifiedFolder);
                FileInfo[] files = dirInfo.GetFiles();
                foreach (FileInfo fInfo in files)
                {
                    File.Move(fInfo.FullName, Path.Combine(strTargetFolder, fInfo.Name));
                }
                ClearDirectory(strVerifiedFolder, true);
                Directory.Delete(strVerifiedFolder);
            }
            catch (Exception ex)
            {
                LogDebug.Write(ConfigurationManager.Instance.IsDebugLogEnabled, ex);
                if (Directory.Exists(strVerifiedFolder))
                {
                    ClearDirectory(strVerifiedFolder, true);
                    Directory.Delete(strVerifiedFolder);
                }
                throw;
            }
        }

        /// <summary>
        /// Runs when the upload is declined. It does nothing if the verified folder no longer
        /// exists.
        /// </summary>
        private void DeleteNewTiles(string compressedFileName, string strTargetFolder)
        {
            string strVerifiedFolder = GetVerifiedFolder(strTargetFolder, compressedFileName);
            if (Directory.Exists(strVerifiedFolder))
            {
                ClearDirectory(strVerifiedFolder, true);
                Directory.Delete(strVerifiedFolder);
            }
        }

        /// <summary>
        /// Checks every file in the temp folder and its subfolders, adding an error for any
        /// extension other than .png and any image not sized 256x256. Files that pass are copied
        /// flat into the verified folder by name alone, unless a tile with that name is already in
        /// Maps/Tiles. Recursion goes into each subfolder with the same verified folder.
        /// </summary>
        private void VerifyBeforePublish(string strTempFolder, string strTargetFolder, string strVerifiedFolder)
        {
            try
            {
                if (!Directory.Exists(strVerifiedFolder))
                {
                    Directory.CreateDirectory(strVerifiedFolder);
                }
                DirectoryInfo targetdirInfo = new DirectoryInfo(strTargetFolder);
                if (targetdirInfo == null)
                {
                    throw new ArgumentNullException(ExceptionsResources.Dashboard_CriticalError);
                }
                DirectoryInfo dirInfo = new DirectoryInfo(strTempFolder);
                foreach (FileInfo fi in dirInfo.GetFiles())
                {
                    // Stops checking once the list is over the limit. A single file can add two
                    // errors, so the count can end up to two above the limit.
                    if (VerificationErrors.Count > COMPRESSED_FILE_MAX_ERRORS_ALLOWED)
                    {
                        return;
                    }
                    bool hasError = false;
                    if (fi.Extension != TILE_FILE_EXTENTION)
                    {
                        VerificationErrors.Add(string.Format(MessageResources.Dashoard_BadFileFormatFileExtention, fi.Name, TILE_FILE_EXTENTION));
                        hasError = true;
                    }
                    Size size = ImageHelper.GetDimensions(fi.FullName);
                    if (size.Height != TILE_DIMENSION_HEIGHT || size.Width != TILE_DIMENSION_WIDTH)
                    {
                        VerificationErrors.Add(string.Format(MessageResources.Dashoard_BadFileFormatSizeLimit, fi.Name, TILE_DIMENSION_WIDTH, TILE_DIMENSION_HEIGHT));
                        hasError = true;
                    }
                    // Tiles already published are skipped without an error, so re-sending a
                    // package adds only tiles that are new.
                    if (!hasError && !File.Exists(Path.Combine(strTargetFolder, fi.Name)))
                    {
                        File.Copy(fi.FullName, Path.Combine(strVerifiedFolder, fi.Name));
                    }
                }
                foreach (DirectoryInfo di in dirInfo.GetDirectories())
                {
                    VerifyBeforePublish(di.FullName, strTargetFolder, strVerifiedFolder);
                }
            }
            catch (Exception ex)
            {
                LogDebug.Write(ConfigurationManager.Instance.IsDebugLogEnabled, ex);
                // ClearDirectory recreates a missing folder, so this Delete still succeeds when a
                // nested call has already removed the verified folder before rethrowing.
                ClearDirectory(strVerifiedFolder, true);
                Directory.Delete(strVerifiedFolder);
                throw;
            }
        }

        /// <summary>
        /// Extracts each zip entry into the folder that holds the zip, which is the upload's temp
        /// folder.
        /// </summary>
        private void DecompressZipFile(FileInfo fi)
        {
            string strBaseFolder = Path.GetFullPath(fi.DirectoryName);
            // The trailing separator stops a sibling folder from passing the prefix test; for
            // example, a base of ...\temp_A must not accept ...\temp_AB\x.png.
            string strBasePrefix = strBaseFolder.EndsWith(Path.DirectorySeparatorChar.ToString())
                ? strBaseFolder
                : strBaseFolder + Path.DirectorySeparatorChar;
            using (ZipFile zip = ZipFile.Read(fi.FullName))
            {
                foreach (ZipEntry e in zip)
                {
                    //entries must stay inside the extraction folder
                    string strEntryPath = Path.GetFullPath(Path.Combine(strBaseFolder, e.FileName));
                    // An entry such as "..\x.png" resolves outside the base folder and fails here
                    // before anything from it is written.
                    if (!strEntryPath.StartsWith(strBasePrefix, StringComparison.OrdinalIgnoreCase))
                    {
                        throw new InvalidDataException(ExceptionsResources.Dashboard_Map_ExtractFailed);
                    }
                    //can't decompress and overwrite
                    if (File.Exists(Path.Combine(fi.DirectoryName, e.FileName)))
                    {
                        throw new InvalidDataException(ExceptionsResources.Dashboard_Map_ExtractFailed);
                    }
                    e.Extract(fi.DirectoryName, ExtractExistingFileAction.OverwriteSilently);
                }
            }
        }

        /// <summary>
        /// Gunzips the file into a copy named without its last extension, so "TILES_a.gz" becomes
        /// "TILES_a", and then always throws. PrepareNewTiles' catch removes both files along with
        /// the temp folder.
        /// </summary>
        private void Decompress(FileInfo fi)
        {
            using (FileStream inFile = fi.OpenRead())
            {
                string currentFileName = fi.FullName;
                string newFileName = currentFileName.Remove(currentFileName.Length - fi.Extension.Length);

                using (FileStream outFile = File.Create(newFileName))
                {
                    using (GZipStream decompressionStream = new GZipStream(inFile, CompressionMode.Decompress))
                    {
                        decompressionStream.CopyTo(outFile);
                    }
                }
                //only zip packages are accepted, so report an error
                throw new InvalidOperationException(ExceptionsResources.Dashboard_Map_ExtractFailed);
            }
        }

        /// <summary>
        /// Deletes every file in the folder and, when recursive, in every subfolder below it, while
        /// keeping the folders themselves. A missing folder is created instead, so callers can
        /// follow it with a Delete without first checking that the folder exists.
        /// </summary>
        private void ClearDirectory(string targetFolder, bool recursive = true)
        {
            DirectoryInfo dirInfo = new DirectoryInfo(targetFolder);
            if (!dirInfo.Exists)
            {
                Directory.CreateDirectory(targetFolder);
                return;
            }
            if (recursive)
            {
                foreach (DirectoryInfo di in dirInfo.GetDirectories())
                {
                    ClearDirectory(di.FullName, true);
                }
            }
            foreach (FileInfo fi in dirInfo.GetFiles())
            {
                fi.Delete();
            }
        }
        #endregion private method

        #region internal method
        /// <summary>
        /// Builds the file name from the format by filling in the placeholders, so zoom 3, x 5, y 2
        /// gives "os_5_2_3.png" and the URI "Maps/Tiles/os_5_2_3.png". It returns null when the
        /// zoom is over 8 or the tile file is missing.
        /// </summary>
        internal Uri GetTileUri(int zoomLevel, int tilePositionX, int tilePositionY)
        {
            if (zoomLevel > MAX_OFFLINE_ZOOM_LEVEL)
            {
                return null;
            }
            // The invariant culture keeps the digits in the file name the same whatever the server
            // culture is.
            string file = TILE_FILE_NAME_FORMAT.Replace("{zoom}", zoomLevel.ToString(CultureInfo.InvariantCulture));
            file = file.Replace("{x}", tilePositionX.ToString(CultureInfo.InvariantCulture));
            file = file.Replace("{y}", tilePositionY.ToString(CultureInfo.InvariantCulture));
            string strRootFolder = HostingEnvironment.ApplicationPhysicalPath;
            string strObject = Path.Combine(strRootFolder, TILE_RELATIVE_DIR, file);
            if (File.Exists(strObject))
            {
                return new Uri(string.Format("{0}/{1}", TILE_RELATIVE_DIR, file), UriKind.RelativeOrAbsolute);
            }
            return null;
        }

        /// <summary>
        /// The first of the two upload steps. It checks the size and name, writes the bytes to
        /// temp_&lt;name&gt;/&lt;name&gt;, and hands the package to PrepareNewTiles, whose error
        /// text it returns. Tiles only go live after ConfirmUploadFile is called with the same
        /// name.
        /// </summary>
        internal string UploadFile(RemoteFileInfo request)
        {
            if (request.BinaryBuffer.LongLength > MAX_TILES_FILE_SIZE_IN_BYTES)
            {
                throw new InvalidOperationException(string.Format("{0} ({1}KB)", ExceptionsResources.Dashboard_Map_ExceedsLimit, MAX_TILES_FILE_SIZE_IN_BYTES / 1000));
            }
            // The name must start with "TILES_" and have no path separator, because it becomes
            // part of the temp and verified folder names.
            if (!request.FileName.StartsWith(COMPRESSED_FILE_NAME_PREFIX) || !IsFileNameOnly(request.FileName))
            {
                throw new InvalidOperationException(ExceptionsResources.Dashboard_Map_BadFileFormat);
            }
            string strTempFolder = GetTempFolder(GetTargetFolder(), request.FileName);

            if (!Directory.Exists(strTempFolder))
            {
                Directory.CreateDirectory(strTempFolder);
            }
            string strFilePath = Path.Combine(strTempFolder, request.FileName);
            //check if new file exists
            if (File.Exists(strFilePath))
            {
                throw new InvalidOperationException(ExceptionsResources.Dashboard_Map_FileIsUploaded);
            }
            using (FileStream fs = new FileStream(strFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                byte[] binBuffer = request.BinaryBuffer;
                byte[] oBuffer = new byte[65000];
                int iBytesRead = 0;
                // Copies the buffer in 65000-byte pieces; a 150,000-byte upload is written as
                // 65000, 65000 and 20000 bytes. An empty buffer skips the loop and leaves an empty
                // file.
                while (iBytesRead < binBuffer.Length)
                {
                    int iBytesToRead = Math.Min(oBuffer.Length, binBuffer.Length - iBytesRead);

                    Buffer.BlockCopy(binBuffer, iBytesRead, oBuffer, 0, iBytesToRead);
                    iBytesRead += iBytesToRead;
                    fs.Write(oBuffer, 0, iBytesToRead);
                }
                fs.Close();
            }
            string strTargetFolder = GetTargetFolder();
                return PrepareNewTiles(request.FileName, strTempFolder, strTargetFolder);
        }

        /// <summary>
        /// The second upload step. The name is checked again because it picks the
        /// verified_&lt;name&gt; folder that gets published or discarded.
        /// </summary>
        internal void ConfirmUploadFile(string requestfilename, bool confirmed)
        {
            if (!IsFileNameOnly(requestfilename))
            {
                throw new InvalidOperationException(ExceptionsResources.Dashboard_Map_BadFileFormat);
            }
            string strTargetFolder = GetTargetFolder();
            if (confirmed)
            {
                AddNewTiles(requestfilename, strTargetFolder);
            }
            else
            {
                DeleteNewTiles(requestfilename, strTargetFolder);
            }
        }

        /// <summary>
        /// Replaces the live tiles with the backup. Throws if Maps\Backup is missing. The clear
        /// also empties any temp_ and verified_ folders under Maps/Tiles, though the folders
        /// themselves stay. Only top-level backup files are copied.
        /// </summary>
        internal void RestoreMaps()
        {
            string strBackupFolder = Path.Combine(HostingEnvironment.ApplicationPhysicalPath, BACKUP_RELATIVE_DIR);
            if (!Directory.Exists(strBackupFolder))
            {
                throw new InvalidProgramException(ExceptionsResources.Dashboard_CriticalError);
            }
            var strTargetFolder = GetTargetFolder();
            ClearDirectory(strTargetFolder, true);
            DirectoryInfo dirInfo = new DirectoryInfo(strBackupFolder);
            foreach (FileInfo fi in dirInfo.GetFiles())
            {
                fi.CopyTo(Path.Combine(strTargetFolder, fi.Name));
            }
        }

        /// <summary>
        /// Removes every leftover temp_* and verified_* folder under Maps/Tiles. Each is emptied
        /// before Delete because DirectoryInfo.Delete without the recursive flag needs an empty
        /// folder.
        /// </summary>
        internal void ClearTempMapFolders()
        {
            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(GetTargetFolder());
                var verifiedDirs = dirInfo.GetDirectories(GetVerifiedFolder("", "*"));
                foreach (var di in verifiedDirs)
                {
                    ClearDirectory(di.FullName, true);
                    di.Delete();
                }
                var tempDirs = dirInfo.GetDirectories(GetTempFolder("", "*"));
                foreach (var di in tempDirs)
                {
                    ClearDirectory(di.FullName, true);
                    di.Delete();
                }
            }
            catch (Exception ex)
            {
                LogDebug.Write(ConfigurationManager.Instance.IsDebugLogEnabled, ex);
                throw;
            }
        }

        /// <summary>
        /// Normal gives "companyIcon.&lt;ext&gt;"; other modes add the enum name, so Grayscale with
        /// "png" gives "companyIconGrayscale.png".
        /// </summary>
        private string GetCompanyIconName(Company.IconMode mode, string fileExtention)
        {
            return mode == Company.IconMode.Normal ? string.Format( "companyIcon.{0}", fileExtention) :
                        string.Format("companyIcon{0}.{1}", mode.ToString(), fileExtention);
        }

        /// <summary>
        /// Stores an uploaded image as the company icon and builds its Grayscale and
        /// OverlayErrorSign variants. It returns relative URIs keyed by the int value of each mode
        /// and passes them to DataObjectManager. A value is null when its variant could not be
        /// made. Any failure, including the size and format checks, becomes one
        /// InvalidOperationException with the generic failure message.
        /// </summary>
        internal Dictionary<int, Uri> SetCompanyIcon(RemoteFileInfo uploadRequestInfo)
        {
            try
            {
                if (uploadRequestInfo.BinaryBuffer.LongLength > MAX_ICON_FILE_SIZE_IN_BYTES)
                {
                    throw new InvalidOperationException(string.Format("{0} ({1}KB)", ExceptionsResources.Dashboard_Map_ExceedsLimit,
                                    MAX_ICON_FILE_SIZE_IN_BYTES / 1000));
                }
                string strTargetFolder = GetIconsFolder();

                if (!Directory.Exists(strTargetFolder))
                {
                    Directory.CreateDirectory(strTargetFolder);
                }
                string[] extention = uploadRequestInfo.FileName.Split('.');
                // Only images are stored in the served icons folder.
                if (extention.Count() < 2 || !ICON_FILE_EXTENTIONS.Contains(extention[extention.Count()-1].ToLowerInvariant()))
                {
                    throw new InvalidOperationException(ExceptionsResources.Dashboard_Map_BadFileFormat);
                }
                // Uses the extension as uploaded, so "logo.PNG" is stored as "companyIcon.PNG".
                var iconFileName = GetCompanyIconName(Company.IconMode.Normal, extention[extention.Count()-1]);
                string strFilePath = Path.Combine(strTargetFolder, iconFileName);
                //check if new file exists
                if (File.Exists(strFilePath))
                {
                    File.Delete(strFilePath);
                }
                using (FileStream fs = new FileStream(strFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    byte[] binBuffer = uploadRequestInfo.BinaryBuffer;
                    byte[] oBuffer = new byte[65000];
                    int iBytesRead = 0;
                    while (iBytesRead < binBuffer.Length)
                    {
                        int iBytesToRead = Math.Min(oBuffer.Length, binBuffer.Length - iBytesRead);

                        Buffer.BlockCopy(binBuffer, iBytesRead, oBuffer, 0, iBytesToRead);
                        iBytesRead += iBytesToRead;
                        fs.Write(oBuffer, 0, iBytesToRead);
                    }
                    fs.Close();
                }

                Dictionary<int, Uri> ret = new Dictionary<int, Uri>();
                ret[(int)Company.IconMode.Normal] = MaskIcon(Company.IconMode.Normal, iconFileName);
                ret[(int)Company.IconMode.Grayscale] = MaskIcon(Company.IconMode.Grayscale, iconFileName);
                ret[(int)Company.IconMode.OverlayErrorSign] = MaskIcon(Company.IconMode.OverlayErrorSign, iconFileName);
                DataObjectManager.Instance.UpdateCompanyIcons(ret);
                return ret;
            }
            catch (Exception)
            {
                throw new InvalidOperationException( ExceptionsResources.Dashboard_OperationFailed);
            }
        }
        /// <summary>
        /// Returns null when the name is null or the folder or source icon is missing. Normal only
        /// gets a URI; the other modes first write a PNG-encoded image under the mode's file name.
        /// Each URI carries the current UTC time as a query value, so repeated calls give different
        /// URIs.
        /// </summary>
        private Uri MaskIcon(Company.IconMode mode, string iconFileName)
        {
            if (iconFileName == null)
                return null;
            if (!Directory.Exists(GetIconsFolder()))
                return null;
            string strInputFile = Path.Combine(GetIconsFolder(), iconFileName);
            if (!File.Exists(strInputFile))
                return null;
            string[] extention = iconFileName.Split('.');
            if (extention.Count() < 2)
            {
                throw new InvalidOperationException(ExceptionsResources.Dashboard_Map_BadFileFormat);
            }
            string strOutPutFile = Path.Combine(GetIconsFolder(), GetCompanyIconName(mode, extention[extention.Count()-1]));
            switch (mode)
            {
                case Company.IconMode.Normal:
                    return new Uri(string.Format("{0}/{1}?TimeStamp=[{2}]?", ICON_RELATIVE_DIR, GetCompanyIconName(mode, extention[extention.Count()-1]), 
                                                DateTime.UtcNow), UriKind.RelativeOrAbsolute);
                case Company.IconMode.Grayscale:
                    //check if new file exists
                    if (File.Exists(strOutPutFile))
                    {
                        File.Delete(strOutPutFile);
                    }
                    // The source bitmap is disposed when this block ends, after the variant has
                    // been saved.
                    using (var image = new Bitmap(strInputFile))
                    {
                        var newImage = ImageHelper.MakeGrayscale(image);
                        if (newImage == null)
                        {
                            return null;
                        }
                        newImage.Save(strOutPutFile, ImageFormat.Png);
                    }
                    return new Uri(string.Format("{0}/{1}?TimeStamp=[{2}]?", ICON_RELATIVE_DIR, GetCompanyIconName(mode, extention[extention.Count()-1]), 
                        DateTime.UtcNow), UriKind.RelativeOrAbsolute);
                case Company.IconMode.OverlayErrorSign:
                    //check if new file exists
                    if (File.Exists(strOutPutFile))
                    {
                        File.Delete(strOutPutFile);
                    }
                    using (var image = new Bitmap(strInputFile))
                    {
                        var signfile = Path.Combine(GetIconsFolder(), ICON_WARNING);
                        // The warning image lives in Icons/System and is disposed right after the
                        // overlay is built.
                        var signBitmap = new Bitmap(signfile);
                        var newImage = ImageHelper.OverlayBitmaps(image, signBitmap);
                        signBitmap.Dispose();
                        if (newImage == null)
                        {
                            return null;
                        }
                        newImage.Save(strOutPutFile, ImageFormat.Png);
                    }
                    return new Uri(string.Format("{0}/{1}?TimeStamp=[{2}]?", ICON_RELATIVE_DIR, GetCompanyIconName(mode, extention[extention.Count()-1]), 
                        DateTime.UtcNow), UriKind.RelativeOrAbsolute);
            }
            return null;
        }

        /// <summary>
        /// Removes the stored icon files but not the Icons subfolders, so System/exclamation.png
        /// remains. The icon URIs in DataObjectManager are set to null whether or not the clear
        /// succeeds.
        /// </summary>
        internal void ClearCompanyIcon()
        {
            string strTargetFolder = GetIconsFolder();

            if (!Directory.Exists(strTargetFolder))
            {
                return;
            }
            try
            {
                ClearDirectory(strTargetFolder, false);
            }
            catch (Exception ex)
            {
                LogDebug.Write(ConfigurationManager.Instance.IsDebugLogEnabled, ex);
                DataObjectManager.Instance.UpdateCompanyIcons(null);
                throw;
            }
            DataObjectManager.Instance.UpdateCompanyIcons(null);

        }
        #endregion internal method
    }
}
