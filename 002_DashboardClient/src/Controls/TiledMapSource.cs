using System;
using System.Collections.Generic;
using DashboardClient.UserObjects;
using CommonControlLib;
namespace DashboardClient.Controls
{
    /// <summary>
    /// TileNotFoundEventArgs
    /// </summary>
    public class TileNotFoundEventArgs : EventArgs
    {
        public TileNotFoundEventArgs(int zoomLevel)
        {
            ZoomLevel = zoomLevel;
        }
        public int ZoomLevel { private set; get; }
    }


    /// <summary>
    /// TileKey
    /// </summary>
    class TileKey
    {
        public int Zoom { get; set; }
        public int Level { get; set; }
        public int XPosition { get; set; }
        public int YPosition { get; set; }



        /// <summary>
        /// Keys match on Zoom, XPosition and YPosition only; Level is carried along for
        /// InvalidateTileLayer but is not compared.
        /// </summary>
        public class EqualityComparer : IEqualityComparer<TileKey>
        {
            public bool Equals(TileKey x, TileKey y)
            {
                return x.Zoom.Equals(y.Zoom) &&
                        x.XPosition.Equals(y.XPosition) &&
                        x.YPosition.Equals(y.YPosition);
            }

            public int GetHashCode(TileKey x)
            {
                // XOR of the three parts: zoom 3, x 5, y 6 hashes to 0, as does 0,0,0. Different
                // tiles can share a bucket, and Equals tells them apart.
                return x.Zoom ^ x.XPosition ^ x.YPosition;
            }

        }
    }

    /// <summary>
    /// OfflineTileMapSource
    /// </summary>
    public class OfflineTileMapSource : Telerik.Windows.Controls.Map.TiledMapSource
    {

        public delegate void TileNotFoundEventHandler(Object sender, TileNotFoundEventArgs e);
        public event TileNotFoundEventHandler TileNotFoundInServer;


        /// <summary>
        /// Static, so every OfflineTileMapSource shares one cache; a tile fetched by one instance
        /// is reused by all for the life of the process.
        /// </summary>
        private static Dictionary<TileKey, Uri> _tileDictionary = new Dictionary<TileKey, Uri>(new TileKey.EqualityComparer());
        /// <summary>
        /// Zoom levels 1 to 8 with 256-pixel square tiles; the provider's MaxZoomLevel uses the
        /// same 8.
        /// </summary>
        public OfflineTileMapSource()
            : base(1, 8, 256, 256)
        { }



        /// <summary>
        /// Nothing to load up front, because tiles are requested one at a time from GetTile.
        /// </summary>
        public override void Initialize()
        {
            RaiseIntializeCompleted();
        }

        protected override Uri GetTile(int tileLevel,
                                      int tilePositionX,
                                      int tilePositionY)
        {
            try
            {
                //the one-based zoom is used instead of tileLevel
                var zoomLevel = ConvertTileToZoomLevel(tileLevel);

                //this is what we use as key to find the Uri of existing tile. We do not like tiles to be fetched more than once.
                var tiledef = new TileKey() { Level = tileLevel, Zoom = zoomLevel, XPosition = tilePositionX, YPosition = tilePositionY };

                if (_tileDictionary.ContainsKey(tiledef))
                {
                    // A tile still on its way, or one the server lacks, has no address yet; the
                    // reply invalidates the layer when the tile comes.
                    if (_tileDictionary[tiledef] == null)
                    {
                        return null;
                    }
                    return _tileDictionary[tiledef];
                }
                else//ask the server for a new tile
                {
                    _tileDictionary.Add(tiledef, null); //this is to ensure that we don't fetch a tile more than once even if they have not arrived.
                    ServerProxy.Instance.DataService.GetTileUriAsync(zoomLevel, tilePositionX, tilePositionY, new PbAction<Action<Uri>>(uri =>
                        {
                            // A null reply leaves the null entry in place, so that tile is never
                            // requested again while the cache lives.
                            if (uri != null)
                            {
                                _tileDictionary[tiledef] = Map.ConvertToAbsoluteUri(uri);
                                base.InvalidateTileLayer(tiledef.Level, tiledef.XPosition, tiledef.YPosition, 0);
                                //this will obviously call GetTile again.
                            }
                            else
                                OnTileNotFoundInServer(new TileNotFoundEventArgs(zoomLevel));
                        }));
                    return null;

                }

            }
            catch (Exception)
            {
                throw;
            }

        }

        void OnTileNotFoundInServer(TileNotFoundEventArgs args)
        {
            // Null when nobody subscribed.
            if (TileNotFoundInServer != null)
            {
                TileNotFoundInServer(this, args);

            }
        }

    }

    /// <summary>
    /// OfflineMapProvider
    /// </summary>
    public class OfflineMapProvider : Telerik.Windows.Controls.Map.TiledProvider
    {

        public OfflineMapProvider()
        {

            OfflineTileMapSource mercatorSource = new OfflineTileMapSource();

            this.MaxZoomLevel = 8; //this is how many levels of zoom we want.
            this.MapSources.Add(mercatorSource.UniqueId, mercatorSource);
        }

        public override Telerik.Windows.Controls.Map.ISpatialReference SpatialReference
        {
            get
            {
                return new Telerik.Windows.Controls.Map.MercatorProjection();
            }
        }

        /// <summary>
        /// The as-cast means every entry in MapSources must be an OfflineTileMapSource; any other
        /// source would throw here.
        /// </summary>
        internal void SetEvent(DashboardClient.Controls.OfflineTileMapSource.TileNotFoundEventHandler tileNotFoundEventHandler)
        {
            foreach (var item in this.MapSources)
            {
                (item.Value as OfflineTileMapSource).TileNotFoundInServer += tileNotFoundEventHandler;

            }
        }

        /// <summary>
        /// Detaches only if the same delegate instance was attached with SetEvent.
        /// </summary>
        internal void ClearEvent(DashboardClient.Controls.OfflineTileMapSource.TileNotFoundEventHandler tileNotFoundEventHandler)
        {
            foreach (var item in this.MapSources)
            {
                (item.Value as OfflineTileMapSource).TileNotFoundInServer -= tileNotFoundEventHandler;
            }
        }

    }
}
