using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using PhotobucketNet;
using Google.GData.Client;
using Google.GData.Photos;

class k_FacebookUploader : k_ImageUploadBase
{
    private Facebook.Components.FacebookService mk_Facebook;

    private static string mscs_FacebookAppKey = "YOUR_FACEBOOK_APP_KEY";

    private static string mscs_FacebookSecret = "YOUR_FACEBOOK_SECRET";

    private readonly System.Collections.ObjectModel.Collection <r_AlbumCacheItem> mr_AlbumCache = new System.Collections.ObjectModel.Collection <r_AlbumCacheItem>();

    public override void Disconnect()
    {
        this.mr_Settings_.SessionKey = null;
        this.mk_Facebook.LogOff();
    }

    public override r_DownloadResult DownloadPhoto(string as_PhotoID, BinaryWriter ak_pDestinationStream)
    {
        try 
        {
            WebClient lk_pDownload = new WebClient();
            byte [] lr_Download = lk_pDownload.DownloadData(as_PhotoID);
      
      ak_pDestinationStream.Write(lr_Download);
      
      return new r_DownloadResult(0, "");
    }
    catch(System.Exception ex)
    {
      return new r_DownloadResult(2, ex.Message);
    }
     }

    public override r_DownloadResult DownloadPhoto(string as_PhotoID, string as_Path)
    {
       try 
       {
    WebClient lk_Client = new WebClient();
    lk_Client.DownloadFile(as_PhotoID,as_Path);
    return new r_DownloadResult(0, as_Path);
    }
     catch(System.Exception ex)
    {
      return new r_DownloadResult(2, ex.Message);
    }
     }

    public override void DeleteAlbum(string as_AlbumId)
    {
    }

    public override void DeletePhoto(string as_PhotoId)
    {
    }

    public override void MovePhotoToAlbum(string as_PhotoID, string as_AlbumID)
    {
    }

    /**
    <summary>Check if the service is logged in.</summary>
    <returns>true if the user is logged in, false otherwise.</returns>
    */
    public override bool get_SessionStatus()
    {
       return this.mr_Settings_ != null && this.mr_Settings_.SessionKey != null;
    }
}

struct r_MatchImageInfo
{
    public string ms_Value;
}

class k_FlickrUploader : k_ImageUploadBase
{
    private FlickrNet.Flickr mk_Flickr;

    private static string mscs_FlickrAppKey = "YOUR_FLICKR_APP_KEY";

    private static string mscs_FlickrSecret = "YOUR_FLICKR_SECRET";

    public override r_DownloadResult DownloadPhoto(string as_PhotoUrl, BinaryWriter ak_pDestinationStream)
    {
       try 
       {
      WebClient lk_pDownload = new WebClient();
      byte [] lr_Download = lk_pDownload.DownloadData(as_PhotoUrl);
      
      ak_pDestinationStream.Write(lr_Download);
     
      return new r_DownloadResult(0, "");
    }
   catch(System.Exception ex)
   {
      return new r_DownloadResult(2, ex.Message);
    }
    }

    public override r_DownloadResult DownloadPhoto(string as_PhotoUrl, string as_Path)
    {
       try 
       {
    WebClient lk_Client = new WebClient();
    lk_Client.DownloadFile(as_PhotoUrl,as_Path);
    return new r_DownloadResult(0, "");
    }
     catch(System.Exception ex)
    {
      return new r_DownloadResult(2, ex.Message);
    }
     }
}

// Imageshack doesn't delete files you just untag them!
class k_ImageshackUploader : k_ImageUploadBase
{
    private static bool CheckForLogin(string as_Username, string as_RegCode)
    {
        WebClient lk_Client = new WebClient();

        // Use the API to see if the hash is a valid one and if it is correct!
        string ls_Login = Encoding.Default.GetString(lk_Client.DownloadData("http://reg.imageshack.us/setlogin.php?xml=yes&login=" + as_RegCode));

        if(ls_Login.Contains("<exists>yes</exists>"))
        {
            if(ls_Login.Contains("<email>" + as_Username + "</email>"))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Downloads a file from an address and saves it in a stream
    /// </summary>
    /// <param name="as_PhotoID">The photo's address.</param> 
    /// <param name="ak_pDestinationStream">The stream to save the file to.</param>
    /// <returns>The result of the download.</returns>
    public override r_DownloadResult DownloadPhoto(string as_PhotoID, BinaryWriter ak_pDestinationStream)
    {
        return new r_DownloadResult(1, "");
    }

    /// <summary>
    /// Downloads a file from an address and saves it to a given path
    /// </summary>
    /// <param name="as_PhotoID">The photo's address.</param>  
    /// <param name="as_Path">The path name of the file to save.</param>
    /// <returns>The result of the download.</returns>
    public override r_DownloadResult DownloadPhoto(string as_PhotoID, string as_Path)
    {
        return new r_DownloadResult(1, "");
    }

    public override void AddTag(string as_PhotoID, string as_Tag, 
        float af_X, float af_Y, float af_TagWidth, float af_TagHeight, float af_ImageWidth, float af_ImageHeight)
    {
    }

    public override void AddTag(string as_PhotoID, string as_Tag)
    {
    }

    public override string FindAlbumByName(string as_AlbumName)
    {
        return "";
    }

    public override string CreateAlbum(string as_AlbumName, string as_DefaultPhotoID)
    {
        return "";
    }

    public override void DeleteAlbum(string as_AlbumId)
    {
    }

    public override void DeletePhoto(string as_PhotoId)
    {
    }

    public override void MovePhotoToAlbum(string as_PhotoID, string as_AlbumID)
    {
    }

    private void ReleaseResources()
    {
    }

    protected override void Dispose(bool disposing)
    {
        if(disposing) 
        {
            try
  {
    this.ReleaseResources();
  }
  finally
  {
    base.Dispose(true);
  }
        }
        else
        {
            base.Dispose(false);
        }
    }
}

delegate PhotobucketNet.MediaItem PBMDelegateMA(PhotobucketNet.MediaItem ar_MediaItem, PhotobucketNet.Album ar_Album);

delegate void PBVDelegateA(PhotobucketNet.Album ar_Album);

delegate void PBVDelegateM(PhotobucketNet.MediaItem ar_MediaItem);

class k_PhotobucketUploader : k_ImageUploadBase
{
    private PhotobucketNet.Photobucket mk_Photobucket;

    private PhotobucketNet.UserToken mk_UserToken;

    private static string mscs_APIKey = "YOUR_PHOTOBUCKET_API_KEY";

    private static string mscs_PrivateKey = "YOUR_PHOTOBUCKET_PRIVATE_KEY";

    /**
    <summary>Uploads a photo to the Photobucket server.</summary>
    <param name="as_AlbumID">The ID of the album where the photo should go.</param> 
    <param name="as_Path">The path to the photo.</param> 
    <param name="as_Caption">The caption of the photo.</param> 
    <param name="as_Tags">The tags of the photo.</param> 
    <param name="ab_Private">Indicates whether the photo is private or not.</param> 
    <returns>The result of the upload.</returns>
    */
    public override r_UploadResult UploadPhoto(string as_AlbumID, string as_Path, string as_Caption, string[] as_Tags, bool ab_Private, r_GpsPos ar_GpsPos)
    {
       try 
       {
      if(!(new FileInfo(as_Path)).Exists)
      {
         return new r_UploadResult(1, "File not found");
      }
      }
      catch(ArgumentException ex)
      {
         return new r_UploadResult(1, "Invalid path");
      }
      try
      {
      PBMDelegateMA lk_Delegate = new PBMDelegateMA(this.mk_Photobucket.UploadMediaItemToAlbum);
      string ls_Name = (as_Path.Substring(as_Path.LastIndexOf('\\') + 1));
      FileStream lk_Stream = new FileStream(as_Path,FileMode.Open);
      MediaItem lr_Item = new MediaItem(this.mk_UserToken.Username, ls_Name, lk_Stream,MediaType.Image);
      
      lr_Item.Title = as_Caption;
      
      Album lr_Album = this.mk_Photobucket.GetCurrentUsersAlbum(as_AlbumID);
      MediaItem lr_Result = lk_Delegate(lr_Item, lr_Album);
            return new r_UploadResult(0, lr_Result.Name);
      }
      catch(PhotobucketException ex)
      {
      return new r_UploadResult(2, ex.Message);
    }
    }

    /**
    <summary>Downloads a file from an address and saves it in a stream</summary>
    <param name="as_PhotoID">The photo's address.</param> 
    <param name="ak_pDestinationStream">The stream to save the file to.</param>
    <returns>The result of the download.</returns>
    */
    public override r_DownloadResult DownloadPhoto(string as_PhotoID, BinaryWriter ak_pDestinationStream)
    {
      try 
      {
        WebClient lk_pDownload = new WebClient();
        byte[] lr_Download = lk_pDownload.DownloadData(as_PhotoID);
         ak_pDestinationStream.Write(lr_Download);
         return new r_DownloadResult(0, "");
      }
      catch(System.Exception ex)
      {
        return new r_DownloadResult(2, ex.Message);
      }
    }

    /**
    <summary>Downloads a file from an address and saves it to a given path</summary>
    <param name="as_PhotoID">The photo's address.</param>  
    <param name="as_Path">The path name of the file to save.</param>
    <returns>The result of the download.</returns>
    */
    public override r_DownloadResult DownloadPhoto(string as_PhotoID, string as_Path)
    {
       try 
      {
      WebClient lk_Client = new WebClient();
      lk_Client.DownloadFile(as_PhotoID,as_Path);
         return new r_DownloadResult(0, "");
      }
      catch(System.Exception ex)
      {
        return new r_DownloadResult(2, ex.Message);
      }
    }

    /**
    <summary>Creates a new album at the root level.</summary>
    <param name="as_AlbumName">The album's name.</param> 
    <param name="as_DefaultPhotoID">The ID of the photo the will be the album's default image.</param> 
    <returns>The ID of the new album.</returns>
    */
    public override string CreateAlbum(string as_AlbumName, string as_DefaultPhotoID)
    {
       try 
      {
        return this.mk_Photobucket.CreateNewAlbumAtBase(as_AlbumName).Name;
     }
     catch(PhotobucketApiException ex)
        {
            return "";
        }
    }

    public override void DeleteAlbum(string as_AlbumId)
    {
        try
        {
            PBVDelegateA lk_Delegate = new PBVDelegateA(this.mk_Photobucket.DeleteAlbum);

            Album lr_Album = this.mk_Photobucket.GetCurrentUsersAlbum(as_AlbumId);

            lk_Delegate(lr_Album);
        }
        catch (PhotobucketApiException ex)
        {
        }
    }

    public override void MovePhotoToAlbum(string as_PhotoID, string as_AlbumID)
    {
    }

    private void ReleaseResources()
    {
    }

    protected override void Dispose(bool disposing)
    {
        if(disposing) 
        {
            try
            {
                this.ReleaseResources();
            }
            finally
            {
                base.Dispose(true);
            }
        }
        else
        {
            base.Dispose(false);
        }
    }
}

class k_PicasaUploader : k_ImageUploadBase
{
    private Google.GData.Photos.PicasaService mk_Picasa;

    private static string mscs_PicasaAppKey = "YOUR_PICASA_APP_NAME";

    private static string BuildId(string as_AlbumName, string as_PhotoId)
    {
        return as_AlbumName + "-" + as_PhotoId;
    }

    private static string ExtractPhotoId(string as_Id)
    {
        int li_Dash = as_Id.LastIndexOf('-');

        return as_Id.Substring(li_Dash + 1);
    }

    private static string ExtractAlbumId(string as_Id)
    {
        int li_Dash = as_Id.LastIndexOf('-');

        return as_Id.Substring(0, li_Dash);
    }

    public override void AddTag(string as_PhotoID, string as_Tag, 
        float af_X, float af_Y, float af_TagWidth, float af_TagHeight, float af_ImageWidth, float af_ImageHeight)
    {
        string ls_PhotoId = k_PicasaUploader.ExtractPhotoId(as_PhotoID);

        string ls_AlbumId = k_PicasaUploader.ExtractAlbumId(as_PhotoID);

        System.Uri lk_PhotoUri = new System.Uri(PicasaQuery.CreatePicasaUri("default", ls_AlbumId, ls_PhotoId));

        TagEntry lk_Tag = new TagEntry();
        lk_Tag.Title.Text = as_Tag;
        Google.GData.Client.Service lk_Service = this.mk_Picasa;
        Google.GData.Client.AtomEntry lk_Entry = lk_Tag;
        lk_Service.Insert(lk_PhotoUri, lk_Entry);
    }

    public override void AddTag(string as_PhotoID, string as_Tag)
    {
        string ls_PhotoId = k_PicasaUploader.ExtractPhotoId(as_PhotoID);

        string ls_AlbumId = k_PicasaUploader.ExtractAlbumId(as_PhotoID);

        System.Uri lk_PhotoUri = new System.Uri(PicasaQuery.CreatePicasaUri("default", ls_AlbumId, ls_PhotoId));

        TagEntry lk_Tag = new TagEntry();
        lk_Tag.Title.Text = as_Tag;
        Google.GData.Client.Service lk_Service = this.mk_Picasa;
        Google.GData.Client.AtomEntry lk_Entry = lk_Tag;
        lk_Service.Insert(lk_PhotoUri, lk_Entry);
    }

    public override r_DownloadResult DownloadPhoto(string as_PhotoUrl, BinaryWriter ak_pDestinationStream)
    {
       try 
       {
      WebClient lk_pDownload = new WebClient();
      byte [] lr_Download = lk_pDownload.DownloadData(as_PhotoUrl);
      
      ak_pDestinationStream.Write(lr_Download);
     
      return new r_DownloadResult(0, "");
    }
   catch(System.Exception ex)
   {
      return new r_DownloadResult(2, ex.Message);
    }
    }

    public override r_DownloadResult DownloadPhoto(string as_PhotoUrl, string as_Path)
    {
       try 
       {
    WebClient lk_Client = new WebClient();
    lk_Client.DownloadFile(as_PhotoUrl,as_Path);
    return new r_DownloadResult(0, "");
    }
     catch(System.Exception ex)
    {
      return new r_DownloadResult(2, ex.Message);
    }
     }

    public override string FindAlbumByName(string as_AlbumName)
    {
        AlbumQuery lk_Query = new AlbumQuery(PicasaQuery.CreatePicasaUri("default"));
        PicasaFeed lk_Feed = this.mk_Picasa.Query(lk_Query);

        int li_Index;

        for(li_Index = 0; li_Index < lk_Feed.Entries.Count; li_Index++)
        {
            if(lk_Feed.Entries[li_Index].Title.Text == as_AlbumName)
            {
                break;
            }
        }

        if(li_Index < lk_Feed.Entries.Count)
        {
            AlbumAccessor lk_Album = new AlbumAccessor((PicasaEntry)(lk_Feed.Entries[li_Index]));
            return lk_Album.Id;
        }

        return "";
    }

    public override string CreateAlbum(string as_AlbumName, string as_DefaultPhotoID)
    {
        AlbumEntry lk_Album = new AlbumEntry();
        lk_Album.Title.Text = as_AlbumName;

        System.Uri lk_PostUri = new System.Uri(PicasaQuery.CreatePicasaUri("default"));

        PicasaEntry lk_ReturnedAlbum = (PicasaEntry)this.mk_Picasa.Insert(lk_PostUri, lk_Album);

        return new AlbumAccessor(lk_ReturnedAlbum).Id;
    }

    public override void DeleteAlbum(string as_AlbumId)
    {
        AlbumQuery lk_Query = new AlbumQuery(PicasaQuery.CreatePicasaUri("default", as_AlbumId));
        PicasaFeed lk_Feed = this.mk_Picasa.Query(lk_Query);

        if(lk_Feed.TotalResults > 0)
        {
            lk_Feed.Entries[0].Delete();
        }
    }

    public override void DeletePhoto(string as_PhotoId)
    {
        string ls_PhotoId = k_PicasaUploader.ExtractPhotoId(as_PhotoId);

        string ls_AlbumId = k_PicasaUploader.ExtractAlbumId(as_PhotoId);

        PhotoQuery lk_Query = new PhotoQuery(PicasaQuery.CreatePicasaUri("default", ls_AlbumId, ls_PhotoId));
        PicasaFeed lk_Feed = this.mk_Picasa.Query(lk_Query);

        if(lk_Feed.TotalResults > 0)
        {
            lk_Feed.Entries[0].Delete();
        }
    }
}

class k_LocrUploader : k_ImageUploadBase
{
    /**
    <summary>Issues a request to the API.</summary>
    <param name="as_Address">The request address.</param>
    <returns>The response</returns>
    */
    private string DoRequest(string as_Address)
    {
        try 
        {
           WebClient lk_Client = new WebClient();
        byte[] lr_Response = lk_Client.DownloadData(as_Address);
        return System.Text.Encoding.Default.GetString(lr_Response);
        }
      catch(System.Exception ex)
      {
        return "";
      }
    }

    /**
    <summary>Issues a request to the API.</summary>
    <param name="as_Address">The request address.</param>
    <returns>The response.</returns>
    */
    private XmlDocument DoRequestXML(string as_Address)
    {
        XmlDocument lr_Document = new XmlDocument();
        lr_Document.XmlResolver = null;

        string ls_Response = this.DoRequest(as_Address);

        if (ls_Response == "")
        {
            throw new Exception("No XML");
        }

        try
        {
            lr_Document.LoadXml(ls_Response);
            if (lr_Document.DocumentElement.GetAttribute("status") != "ok")
            {
                throw new Exception(lr_Document.DocumentElement.GetAttribute("status"));
            }
        }
        catch(XmlException ex)
        {
            throw new Exception("Weird XML");
        }

        return lr_Document;
    }

    /**
    <summary>Gets the authentication token.</summary>
    <param name="as_ApiSig">The API signature.</param>
    <returns>The authentication token.</returns>
    */
    private string GetAuthToken(string as_ApiSig)
    {
        return (StringHelper.ComputeMD5Hash(StringHelper.ComputeMD5Hash(ms_Password) + as_ApiSig));
    }

    /**
    <summary>Gets an authentication string.</summary>
    <returns>An authentication string.</returns>
    */
    private string GetAuthString()
    {
        string ls_ApiSig = DoRequest(@"http://www.locr.com/api/get_api_signature.php");
        string ls_AuthToken = StringHelper.ComputeMD5Hash(StringHelper.ComputeMD5Hash(ms_Password) + ls_ApiSig);

        // Auth token is then md5(md5(password) + Sig)

        return "&auth_user_name=" + ms_Username 
            + "&api_signature=" + ls_ApiSig
            + "&auth_token=" + ls_AuthToken;
    }

    public override void AddTag(string as_PhotoID, string as_Tag, 
         float af_X, float af_Y, float af_TagWidth, float af_TagHeight, float af_ImageWidth, float af_ImageHeight)
    {
        this.AddTag(as_PhotoID, as_Tag);
    }

    /**
    <summary>Downloads a file from an address and saves it in a stream</summary>
    <param name="as_PhotoUrl">The photo's address.</param> 
    <param name="ak_pDestinationStream">The stream to save the file to.</param>
    <returns>The result of the download.</returns>
    */
    public override r_DownloadResult DownloadPhoto(string as_PhotoUrl, BinaryWriter ak_pDestinationStream)
    {
       try 
       {
      WebClient lk_pDownload = new WebClient();
      byte [] lr_Download = lk_pDownload.DownloadData(as_PhotoUrl);
      
      ak_pDestinationStream.Write(lr_Download);
     
      return new r_DownloadResult(0, "");
    }
   catch(System.Exception ex)
   {
      return new r_DownloadResult(2, ex.Message);
    }
    }

    /**
    <summary>Downloads a file from an address and saves it to a given path</summary>
    <param name="as_PhotoUrl">The photo's address.</param>  
    <param name="as_Path">The path name of the file to save.</param>
    <returns>The result of the download.</returns>
    */
    public override r_DownloadResult DownloadPhoto(string as_PhotoUrl, string as_Path)
    {
       try 
       {
    WebClient lk_Client = new WebClient();
    lk_Client.DownloadFile(as_PhotoUrl,as_Path);
    return new r_DownloadResult(0, "");
    }
     catch(System.Exception ex)
    {
      return new r_DownloadResult(2, ex.Message);
    }
     }

    public override void MovePhotoToAlbum(string as_PhotoID, string as_AlbumID)
    {
    }
}
