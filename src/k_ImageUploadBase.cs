/*
 * Defines the shared contract for photo-service connectors: the base class only keeps the service
 * locator, settings and credentials in protected fields, while connecting, uploading, downloading,
 * tagging and album handling are left abstract for each service subclass. Callers store
 * credentials with the setters, may pass settings through LoadSettings and call TryConnect before
 * the other operations, then dispose the object to let a subclass release its own resources.
 */
using System;
using System.Collections.Generic;
using System.IO;

using r_Gps_Position;

abstract class k_ImageUploadBase : IDisposable
{
    protected k_ServiceLocator        mk_SvLocator;
    protected r_ImageUploaderSettings mr_Settings_;
    protected IOutputWindow           mr_ParentOutputWindow_;
    protected String                  ms_Username;
    protected String                  ms_Password;
    public    IXuiDocument            mr_XuiDocument_;

    /// <summary>
    /// Settings stay null after construction until LoadSettings is called, so subclasses must not
    /// assume mr_Settings_ is set.
    /// </summary>
    public k_ImageUploadBase(k_ServiceLocator ak_SvLocator)
        {
            mk_SvLocator = ak_SvLocator;
            mr_Settings_ = null;
        }

    /* This must be implemented for service to actually work.
     */
    public abstract r_LoginStatus.Enumeration TryConnect(bool           ab_UseSession,
                                                         IOutputWindow  ar_ParentWindow_);

    /// <summary>
    /// Credentials are only stored here, not checked; subclasses read ms_Username and ms_Password
    /// when they connect.
    /// </summary>
    public        void    set_Username(String as_Username) { ms_Username = as_Username; }
    public        void    set_Password(String as_Password) { ms_Password = as_Password; }
    /// <summary>
    /// The base version only keeps the reference; overrides can read extra values but should still
    /// store it.
    /// </summary>
    public virtual void LoadSettings(r_ImageUploaderSettings ar_Settings_) { mr_Settings_ = ar_Settings_; }
    public abstract void    Disconnect();

    /* Implementing these functions should be able to upload and download photos, 
     * add tags and get a list of photos in an album.
     */
    public abstract r_UploadResult   UploadPhoto(String as_AlbumID, String as_Path, String as_Caption, String[] as_Tags, bool ab_Private, r_GpsPos ar_GpsPos);
    public abstract r_DownloadResult DownloadPhoto(String as_PhotoID, BinaryWriter ak_pDestinationStream);
    public abstract r_DownloadResult DownloadPhoto(String as_PhotoID, String as_Path);
    public abstract void             AddTag(String as_PhotoID, String as_Tag, float af_X, float af_Y, float af_TagWidth, float af_TagHeight, float af_ImageWidth, float af_ImageHeight);
    public abstract void             AddTag(String as_PhotoID, String as_Tag) ;

    /* These should be implemented for the program to be able to
     * manipulate albums and photos.
     */
    public abstract String                  FindAlbumByName (String as_AlbumName);
    public abstract String                  CreateAlbum     (String as_AlbumName, String as_DefaultPhotoID);
    public abstract void                    DeleteAlbum     (String as_AlbumId);
    public abstract void                    DeletePhoto     (String as_PhotoId);
    public abstract void                    MovePhotoToAlbum(String as_PhotoID, String as_AlbumID);
    public abstract List<r_Result>          get_AlbumList    ();
    public abstract List<r_Result>        GetPhotosFromAlbum (String as_AlbumID, bool ab_GetTags, IntPtr ah_AbortHandle);
    public abstract bool                    get_SessionStatus();
    public abstract r_ImageUploaderDescriptor get_Descriptor();

    /// <summary>
    /// Does nothing here; subclasses override it to free their own resources when disposing is
    /// true.
    /// </summary>
    protected virtual void Dispose(bool disposing) 
        {
        }

    public void Dispose()
        {
            Dispose(true);
            // Dispose(true) has already done the cleanup, so a finalizer run for this object would
            // be redundant.
            GC.SuppressFinalize(this);
        }

}
