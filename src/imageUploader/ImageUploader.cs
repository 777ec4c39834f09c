/*
 * Uploads the image files found in a source folder to a server over HTTP, then moves each file
 * into an uploaded folder or a failed folder. The constructor restores the folders and server
 * values from the application settings. It and the Leave handlers build the upload url from a base
 * address, a fixed script suffix and extra parameters. Starting an upload rescans the source
 * folder and sends each image in turn on a background task. Each result moves the file and updates
 * the shared lists, labels and progress bar through Invoke. The Start button switches to Stop,
 * which sets a flag that is checked before the next image.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using log4net;

namespace imageUploader
{
    public partial class imageUploader : Form
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// A single static WebClient serves every upload. Uploads never overlap because the click
        /// handler awaits each task before starting the next.
        /// </summary>
        private static readonly WebClient client = new WebClient();
        private List<string> imgMovidas = new List<string>();
        private List<string> imgFallidas = new List<string>();
        /// <summary>
        /// Paths from the last scan of the source folder. Its length is the total used for the
        /// progress and remaining counts.
        /// </summary>
        private string[] imgMover = {};
        private string url = "";
        /// <summary>
        /// Number of attempts per image before the image is treated as failed.
        /// </summary>
        private static readonly int numIntentosSubida = 3;
        /// <summary>
        /// Set by the Stop button and read only before each image, so an image whose upload has
        /// already started always finishes.
        /// </summary>
        private static bool setStop = false;
        /// <summary>
        /// Appended to the base address by checkUrl. The *nombre* marker is replaced with the
        /// escaped file name for each upload.
        /// </summary>
        private string urlFinish = "/checkPhoto.php?action=add&namePhoto=*nombre*";
        private string paramsUrl = "";

        public imageUploader()
        {
            InitializeComponent();
            log.Info("ImageUploader is running");

            // Default folders under the desktop. Each is replaced below only when its saved
            // setting is not blank.
            folderDialogImgSinProces.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\imageUploader\\imagenes a subir";
            folderDialogImgProces.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\imageUploader\\imagenes subidas";
            folderDialogImgProcesFail.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\imageUploader\\imagenes fallidas";

            if (!string.IsNullOrWhiteSpace(Properties.Settings.Default.rutaServer))
            {
                url = Properties.Settings.Default.rutaServer;
            }

            if(!string.IsNullOrWhiteSpace(Properties.Settings.Default.pathOriginal))
            {
                folderDialogImgSinProces.SelectedPath = Properties.Settings.Default.pathOriginal;
            }

            if(!string.IsNullOrWhiteSpace(Properties.Settings.Default.pathMover))
            {
                folderDialogImgProces.SelectedPath = Properties.Settings.Default.pathMover;
            }

            if(!string.IsNullOrWhiteSpace(Properties.Settings.Default.pathFallidas))
            {
                folderDialogImgProcesFail.SelectedPath = Properties.Settings.Default.pathFallidas;
            }

            if (!string.IsNullOrWhiteSpace(Properties.Settings.Default.pathServer))
            {
                txtDirImgServer.Text = Properties.Settings.Default.pathServer;
            }

            if (!string.IsNullOrWhiteSpace(Properties.Settings.Default.paramServer))
            {
                paramsUrl = Properties.Settings.Default.paramServer;
                txtParamSubirServer.Text = Properties.Settings.Default.paramServer;
            }

            // Builds url as the base, then urlFinish, then paramsUrl. When no address is saved,
            // the base is empty and url becomes just the suffix followed by the parameters.
            txtRutaSubir.Text = url;
            checkUrl(url);
            appendParamsUrl();

            lblDirImgSinProces.Text = "Origen: " + folderDialogImgSinProces.SelectedPath;
            lblDirImgProces.Text = "Destino: " + folderDialogImgProces.SelectedPath;
            lblDirImgProcesFail.Text = "Fallidas: " + folderDialogImgProcesFail.SelectedPath;

            // CreateDirectory does nothing for a folder that already exists, so all three folders
            // exist before the first scan or move.
            if (!File.Exists(folderDialogImgSinProces.SelectedPath))
            {
                Directory.CreateDirectory(folderDialogImgSinProces.SelectedPath);
            }

            if (!File.Exists(folderDialogImgProces.SelectedPath))
            {
                Directory.CreateDirectory(folderDialogImgProces.SelectedPath);
            }

            if (!File.Exists(folderDialogImgProcesFail.SelectedPath))
            {
                Directory.CreateDirectory(folderDialogImgProcesFail.SelectedPath);
            }

            // The initial scan fills the pending count before any upload is started.
            imgMover = getOnlyImagesFromDirImgSinProces();
            lblCountImgMover.Text = "Imagenes a mover: " + imgMover.Length;
        }

        private void btnDirLecturaSinProces_Click(object sender, EventArgs e)
        {
            DialogResult result = folderDialogImgSinProces.ShowDialog();
            if (result == DialogResult.OK)
            {
                // Rescans only when the user confirms the dialog, so the list matches the newly
                // chosen source folder.
                imgMover = getOnlyImagesFromDirImgSinProces();
                
                lblCountImgMover.Text = "Imagenes a mover: " + imgMover.Length;
                lblDirImgSinProces.Text = "Origen: " + folderDialogImgSinProces.SelectedPath;

                log.Info("Modificada ruta de origen por el usuario");
            }
        }

        private void btnDirLecturaProces_Click(object sender, EventArgs e)
        {
            DialogResult result = folderDialogImgProces.ShowDialog();
            if (result == DialogResult.OK)
            {
                // Only the moved list and its label are reset. The source list is left as it was.
                imgMovidas.Clear();
                lblCountImgMovidas.Text = "Imagenes movidas: 0";
                lblDirImgProces.Text = "Destino: " + folderDialogImgProces.SelectedPath;

                log.Info("Modificada ruta de destino por el usuario");
            }
        }

        private void btnDirLecturaProcesFail_Click(object sender, EventArgs e)
        {
            DialogResult result = folderDialogImgProcesFail.ShowDialog();
            if (result == DialogResult.OK)
            {
                imgFallidas.Clear();
                lblCountImgFallidas.Text = "Imagenes fallidas: 0";
                lblDirImgProcesFail.Text = "Fallidas: " + folderDialogImgProcesFail.SelectedPath;

                log.Info("Modificada ruta de fallidas por el usuario");
            }
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void imageUploader_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info("ImageUploader closed - " + e.CloseReason);
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            lblProgress.Text = "Progreso del guardado";
            progressBar.Value = 0;

            // Saves the raw address text rather than the built url. The constructor rebuilds url
            // from this text on the next start.
            Properties.Settings.Default.rutaServer = txtRutaSubir.Text;
            Properties.Settings.Default.pathOriginal = folderDialogImgSinProces.SelectedPath;
            Properties.Settings.Default.pathMover = folderDialogImgProces.SelectedPath;
            Properties.Settings.Default.pathFallidas = folderDialogImgProcesFail.SelectedPath;
            Properties.Settings.Default.pathServer = txtDirImgServer.Text;
            Properties.Settings.Default.paramServer = txtParamSubirServer.Text;
            Properties.Settings.Default.Save();

            log.Info("Actualizados los parametros de la aplicación con los nuevos datos de usuario");

            progressBar.Value = 100;
        }

        private void txtRutaSubir_Leave(object sender, EventArgs e)
        {
            // If the typed text already contains the suffix, checkUrl leaves url as it was.
            // Otherwise url becomes the text plus the suffix, and the current parameters are
            // appended after it.
            checkUrl(txtRutaSubir.Text);
            appendParamsUrl();
            log.Info("Modificada ruta del servidor por el usuario");
        }

        private void txtDirImgServer_Leave(object sender, EventArgs e)
        {
            log.Info("Modificado el directorio del servidor por el usuario");
        }

        private void txtParamSubirServer_Leave(object sender, EventArgs e)
        {
            // The old parameters come out before the new text is stored. Otherwise appendParamsUrl
            // would add the new parameters after the old ones. Replace removes every occurrence of
            // the old text in url.
            removeParamsUrl();
            paramsUrl = txtParamSubirServer.Text;
            appendParamsUrl();
            log.Info("Modificados parametros de la ruta del servidor por el usuario");
        }

        private async void btnIniciar_Click(object sender, EventArgs e)
        {
            // The button caption doubles as state. "&Iniciar" means idle, and any other caption
            // means a run is in progress.
            bool isStarted = btnIniciar.Text.CompareTo("&Iniciar") == 0;
            if(isStarted)
            {
                btnIniciar.Text = "&Parar";
                lblProgress.Text = "Progreso de la subida";
                ModifyProgressBarColor.SetState(progressBar, 1);
                setStop = false;
            }
            else
            {
                btnIniciar.Text = "&Iniciar";
                lblProgress.Text = "Subida abortada";
                ModifyProgressBarColor.SetState(progressBar, 2);
                setStop = true;
                // The button stays disabled until the running loop ends and re-enables it, so a
                // new run cannot start while the current image is still uploading.
                btnIniciar.Enabled = false;
                return;
            }

            lblProgress.Text = "Progreso de la subida";
            progressBar.Value = 0;

            imgMovidas.Clear();
            lblCountImgMovidas.Text = "Imagenes movidas: 0";

            imgFallidas.Clear();
            lblCountImgFallidas.Text = "Imagenes fallidas: 0";

            // Rescans so that files added or removed since the last scan are counted.
            imgMover = getOnlyImagesFromDirImgSinProces();
            lblCountImgMover.Text = "Imagenes a mover: " + imgMover.Length;

            log.Info("Inicio del proceso de subida");

            foreach (string img in imgMover)
            {
                if(setStop)
                {
                    log.Info("Subida abortada por el usuario");
                    log.Info("Subida abortada en la imagen: " + (imgMovidas.Count + imgFallidas.Count) + " de " + imgMover.Length);
                    log.Info("Detalles del proceso:");
                    log.Info("Total de imagenes a subir: " + imgMover.Length);
                    log.Info("Total de imagenes movidas: " + imgMovidas.Count);
                    log.Info("Total de imagenes fallidas: " + imgFallidas.Count);
                    break;
                }

                // The file is read and Base64-encoded on the UI thread. Only the upload goes to
                // Task.Run, and awaiting it keeps the images strictly in order.
                byte[] fileBytes = File.ReadAllBytes(img);
                string encodedFile = Convert.ToBase64String(fileBytes);

                await Task.Run(() => subirImagenes(img, Path.GetFileName(img), encodedFile));
            }

            // After a stop, the abort details were already logged inside the loop, so the summary
            // is written only when the loop ran to its end.
            if (!setStop)
            {
                log.Info("Subida completada con exito");
                log.Info("Detalles del proceso:");
                log.Info("Total de imagenes a subir: " + imgMover.Length);
                log.Info("Total de imagenes movidas: " + imgMovidas.Count);
                log.Info("Total de imagenes fallidas: " + imgFallidas.Count);
            }

            btnIniciar.Text = "&Iniciar";
            btnIniciar.Enabled = true;
        }

        /// <summary>
        /// Runs on a thread-pool thread, so control access goes through Invoke. It sends up to
        /// numIntentosSubida POST requests. A WebException or a reply without the "estado":1 text
        /// counts as a failed attempt, and the outcome of the last attempt made decides isFail.
        /// </summary>
        private void subirImagenes(string rutaImg, string nomImg, string data)
        {
            bool isFail = false;
            for (int i = 0; i < numIntentosSubida; i++)
            {
                // The file name is escaped before it replaces the marker. For example, "foto
                // 1.jpg" becomes "foto%201.jpg".
                string rutaUrl = url.Replace("*nombre*", Uri.EscapeDataString(nomImg));
                var values = new NameValueCollection();
                values["photoBase64"] = data;
                // Read through Invoke because the text box belongs to the UI thread.
                values["path"] = (string)txtDirImgServer.Invoke(new Func<string>(() => txtDirImgServer.Text.Trim()));

                byte[] response;
                try
                {
                    response = client.UploadValues(rutaUrl, values);
                }
                catch (WebException e)
                {
                    log.Error(e);
                    isFail = true;
                    continue;
                }
                // Success is found by a plain substring test on the reply, decoded with the system
                // default encoding.
                string responseString = Encoding.Default.GetString(response);
                log.Debug(responseString);
                if (responseString.Contains("\"estado\":1"))
                {
                    // Moves i past the limit so the retry loop ends after the first success.
                    i = numIntentosSubida + 1;
                    isFail = false;
                }
                else
                {
                    isFail = true;
                }
            }
            
            if (!isFail)
            {
                log.Info("Success Uploading");
                try
                {
                    // The file keeps its name in the destination folder. If Move throws an
                    // IOException, for example because that name already exists there, the image
                    // goes into neither list and is left out of every count.
                    string path = Path.Combine(folderDialogImgProces.SelectedPath, nomImg);
                    System.IO.File.Move(rutaImg, path);
                    log.Info("Imagen movida subidas");

                    imgMovidas.Add(rutaImg);
                    
                    lblCountImgMovidas.Invoke(new MethodInvoker(delegate ()
                    {
                        lblCountImgMovidas.Text = "Imagenes movidas: " + imgMovidas.Count;
                    }));

                    lblCountImgMover.Invoke(new MethodInvoker(delegate ()
                    {
                        // Remaining is the scanned total minus moved and failed. For example, 10
                        // scanned, 4 moved and 1 failed shows 5.
                        lblCountImgMover.Text = "Imagenes a mover: " + (imgMover.Length - imgMovidas.Count - imgFallidas.Count);
                    }));
                }
                catch (IOException e)
                {
                    log.Error(e);
                }
            }
            else
            {
                log.Info("Error Uploading");
                try
                {
                    string path = Path.Combine(folderDialogImgProcesFail.SelectedPath, nomImg);
                    System.IO.File.Move(rutaImg, path);
                    log.Info("Imagen movida a fallidas");
                    imgFallidas.Add(rutaImg);

                    lblCountImgFallidas.Invoke(new MethodInvoker(delegate ()
                    {
                        lblCountImgFallidas.Text = "Imagenes fallidas: " + imgFallidas.Count;
                    }));

                    lblCountImgMover.Invoke(new MethodInvoker(delegate ()
                    {
                        lblCountImgMover.Text = "Imagenes a mover: " + (imgMover.Length - imgMovidas.Count - imgFallidas.Count);
                    }));
                }
                catch (IOException e)
                {
                    log.Error(e);
                }
            }

            progressBar.Invoke(new MethodInvoker(delegate ()
            {
                // Integer percentage of the images handled so far. For example, 3 moved and 1
                // failed out of 8 gives 400 / 8 = 50. imgMover is never empty here, because this
                // method is called only from inside the loop over it.
                progressBar.Value = ((imgMovidas.Count + imgFallidas.Count) * 100) / imgMover.Length;
            }));
        }

        private string[] getOnlyImagesFromDirImgSinProces()
        {
            // Lists only the top level of the source folder. It keeps the files whose names end,
            // in any letter case, with one of nine image extensions, and returns a new array on
            // each call.
            return Directory.GetFiles(folderDialogImgSinProces.SelectedPath, "*.*")
                .Where(s => s.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase) || s.EndsWith(".bmp", StringComparison.OrdinalIgnoreCase)
                || s.EndsWith(".gif", StringComparison.OrdinalIgnoreCase) || s.EndsWith(".png", StringComparison.OrdinalIgnoreCase)
                || s.EndsWith(".jpeg", StringComparison.OrdinalIgnoreCase) || s.EndsWith(".jfif", StringComparison.OrdinalIgnoreCase)
                || s.EndsWith(".tif", StringComparison.OrdinalIgnoreCase) || s.EndsWith(".tiff", StringComparison.OrdinalIgnoreCase)
                || s.EndsWith(".ico", StringComparison.OrdinalIgnoreCase))
                .ToArray();
        }

        private void checkUrl(string baseUrl)
        {
            // When the address already contains the suffix, url is not changed and the given text
            // is not copied into it.
            if (!baseUrl.Contains(urlFinish))
            {
                url = baseUrl + urlFinish;
            }
        }

        private void removeParamsUrl()
        {
            // Skipped for empty parameters, because replacing an empty string is not allowed.
            if(paramsUrl.Length != 0)
            {
                url = url.Replace(paramsUrl, "");
            }
        }

        private void appendParamsUrl()
        {
            // An empty paramsUrl is always contained, so nothing is appended. Parameters already
            // present are not added a second time.
            if (!url.Contains(paramsUrl))
            {
                url = url + paramsUrl;
            }
        }
    }
}
