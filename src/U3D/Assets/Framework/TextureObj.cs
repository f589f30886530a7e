/*
 * Wraps either a CommonTextureObj or a MobileMovieTexture behind one type, holding it in the
 * untyped data field. Both constructors build a CommonTextureObj. Every member type-tests data and
 * forwards to whichever wrapper it holds. When data is null or of another type, the members fall
 * back to 0, an empty name or false, or do nothing.
 */
using System.IO.Compression;
using UnityEngine;
using U3D.Assets.Other;
using MMT;

namespace U3D.Assets.Framework {
    //统一包装 普通贴图对象 和 movie材质对象
    public class TextureObj {
        public TextureObj( Texture2D t ) {
            this.data = new CommonTextureObj( t );
        }

        public TextureObj( int w , int h ) {
            this.data = new CommonTextureObj( w , h );
            
        }

        /// <summary>
        /// Public and untyped, so a MobileMovieTexture can be assigned here after construction; the
        /// members below recognise only the two wrapped types.
        /// </summary>
        public object data;

        public int width {
            get {
                if ( data is CommonTextureObj )
                    return ( data as CommonTextureObj ).width;
                if ( data is MobileMovieTexture ) {
                    return ( data as MobileMovieTexture ).width;
                }
                return 0;
            }
        }

        public int height {
            get {
                if ( data is CommonTextureObj )
                    return ( data as CommonTextureObj ).height;
                if ( data is MobileMovieTexture ) {
                    return ( data as MobileMovieTexture ).height;
                }
                return 0;
            }
        }

        public string name {
            get {
                if ( data is CommonTextureObj )
                    return ( data as CommonTextureObj ).name;
                if ( data is MobileMovieTexture ) {
                    return ( data as MobileMovieTexture ).name;
                }
                return string.Empty;
            }

            // Setting the name has no effect when data is neither wrapped type.
            set {
                if ( data is CommonTextureObj ) {
                    ( data as CommonTextureObj ).name = value;
                }
                if ( data is MobileMovieTexture ) {
                    ( data as MobileMovieTexture ).name = value;
                }
            }
        }

        /// <summary>
        /// Both overloads pass the rectangles on unchanged; what the second rectangle means is
        /// decided by the wrapped type.
        /// </summary>
        public void Draw_MT( Rect r ) {

            if ( data is CommonTextureObj ) {
                ( data as CommonTextureObj ).Draw_MT( r );
            }
            if ( data is MobileMovieTexture ) {
                ( data as MobileMovieTexture ).Draw_MT( r );
            }
        }

        public void Draw_MT( Rect r , Rect r2 ) {
            if ( data is CommonTextureObj ) {
                ( data as CommonTextureObj ).Draw_MT( r , r2 );
            }
            if ( data is MobileMovieTexture ) {
                ( data as MobileMovieTexture ).Draw_MT( r , r2 );
            }
        }

        /// <summary>
        /// Reports false when data is null or unrecognised, so such an object never appears
        /// disposed.
        /// </summary>
        public bool IsDisposed_MT() {
            if ( data is CommonTextureObj )
                return ( data as CommonTextureObj ).IsDisposed_MT();
            if ( data is MobileMovieTexture ) {
                return ( data as MobileMovieTexture ).IsDisposed_MT();
            }
            return false;
        }

        /// <summary>
        /// Forwards disposal only; data keeps its reference afterwards, so the wrapped object's
        /// IsDisposed_MT decides what later calls see.
        /// </summary>
        public void Dispose() {
            if ( data is CommonTextureObj ) ( data as CommonTextureObj ).Dispose();
            if ( data is MobileMovieTexture ) ( data as MobileMovieTexture ).Dispose();
        }
    }
}
