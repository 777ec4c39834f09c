/*
 * Drives the running program through its form and checks what it leaves behind: labels, folder
 * contents, the posts the local server received and lines added to the log. Each test builds its
 * Server when it needs one, then the Folders that point the settings at that server, then a Run of
 * the program, and disposes them in reverse. The tests change the shared settings and use the one
 * run thread, so the harness turns off parallel test runs.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace imageUploader.Tests
{
    public class ImageUploaderTests
    {
        [Fact]
        public void StartCreatesTheFoldersShowsThemAndCountsOnlyImages()
        {
            // The mark is taken before the program starts, so its start-up log line comes after
            // it.
            long mark = Log.Mark();
            // Port 1 is an address nothing listens on; no upload is started here.
            using (Folders folders = new Folders("http://localhost:1", "a.jpg", "b.png", "C.JPG", "notas.txt"))
            {
                using (Run run = new Run())
                {
                    Assert.Equal("Image Uploader", run.Form.Text);
                    // The program creates the two folders Folders left missing.
                    Assert.True(Directory.Exists(folders.Destination));
                    Assert.True(Directory.Exists(folders.Failed));
                    Assert.Equal("Origen: " + folders.Origin, run.Text("lblDirImgSinProces"));
                    Assert.Equal("Destino: " + folders.Destination, run.Text("lblDirImgProces"));
                    Assert.Equal("Fallidas: " + folders.Failed, run.Text("lblDirImgProcesFail"));
                    // Three of the four files count: C.JPG shows extensions match regardless of
                    // case, and notas.txt is left out.
                    Assert.Equal("Imagenes a mover: 3", run.Text("lblCountImgMover"));
                    Assert.Contains("INFO ImageUploader is running", Log.Since(mark));
                }

                // A saved empty server address still starts the program.
                Properties.Settings.Default.rutaServer = "";
                using (Run run = new Run())
                {
                    // The text box shows the empty address as it is.
                    Assert.Equal("", run.Text("txtRutaSubir"));
                }
            }
        }

        [Fact]
        public void ChoosingTheOriginFolderCountsItsImages()
        {
            using (Folders folders = new Folders("http://localhost:1", "a.jpg"))
            using (Run run = new Run())
            {
                // The chosen folder sits under Root and so under home, as Choose requires.
                string other = Path.Combine(folders.Root, "otro");
                Directory.CreateDirectory(other);
                File.WriteAllText(Path.Combine(other, "x.gif"), "x");
                File.WriteAllText(Path.Combine(other, "y.tiff"), "y");
                File.WriteAllText(Path.Combine(other, "z.doc"), "z");

                run.Choose("btnDirLecturaSinProces", other);

                Assert.Equal("Origen: " + other, run.Text("lblDirImgSinProces"));
                // The count follows the newly chosen folder: x.gif and y.tiff count, z.doc does
                // not.
                Assert.Equal("Imagenes a mover: 2", run.Text("lblCountImgMover"));
            }
        }

        [Fact]
        public void ChoosingTheDestinationFolderResetsTheMovedCount()
        {
            using (Server server = new Server())
            using (Folders folders = new Folders(server.Address, "a.jpg"))
            using (Run run = new Run())
            {
                // One image is uploaded first, so the moved count is 1 before the destination is
                // changed.
                run.Click("btnIniciar");
                Wait.For(() => run.Text("lblCountImgMovidas") == "Imagenes movidas: 1");

                // Any existing folder will do as the new destination.
                run.Choose("btnDirLecturaProces", folders.Failed);

                Assert.Equal("Destino: " + folders.Failed, run.Text("lblDirImgProces"));
                // Choosing a destination starts the moved count again from zero.
                Assert.Equal("Imagenes movidas: 0", run.Text("lblCountImgMovidas"));
            }
        }

        [Fact]
        public void ChoosingTheFailedFolderResetsTheFailedCount()
        {
            // A reply with estado 0 counts as a refusal, so the image ends up as failed.
            using (Server server = new Server { Reply = "{\"estado\":0}" })
            using (Folders folders = new Folders(server.Address, "a.jpg"))
            using (Run run = new Run())
            {
                run.Click("btnIniciar");
                Wait.For(() => run.Text("lblCountImgFallidas") == "Imagenes fallidas: 1");

                run.Choose("btnDirLecturaProcesFail", folders.Destination);

                Assert.Equal("Fallidas: " + folders.Destination, run.Text("lblDirImgProcesFail"));
                Assert.Equal("Imagenes fallidas: 0", run.Text("lblCountImgFallidas"));
            }
        }

        [Fact]
        public void LeavingTheFieldsComposesTheUploadAddress()
        {
            using (Server server = new Server())
            using (Folders folders = new Folders("http://localhost:1", "a.jpg"))
            using (Run run = new Run())
            {
                // Folders set an unreachable address, so a post reaching this server proves the
                // typed address was used.
                run.Type("txtRutaSubir", server.Address);
                run.Type("txtParamSubirServer", "&lote=1");
                // Typing the parameter a second time replaces the first value instead of adding to
                // it.
                run.Type("txtParamSubirServer", "&lote=2");
                run.Click("btnIniciar");
                Wait.For(() => run.Text("lblCountImgMovidas") == "Imagenes movidas: 1");

                // The address is the upload page, the image name, and then the parameter text as
                // typed.
                Assert.Equal("/checkPhoto.php?action=add&namePhoto=a.jpg&lote=2", server.Posts.Single().Key);
            }
        }

        [Fact]
        public void SavedSettingsAreShownAndUsedOnTheNextStart()
        {
            using (Server server = new Server())
            using (Folders folders = new Folders("http://localhost:1", "a.jpg"))
            {
                using (Run run = new Run())
                {
                    run.Type("txtRutaSubir", server.Address);
                    run.Type("txtParamSubirServer", "&lote=7");
                    run.Type("txtDirImgServer", "fotos");
                    // Guardar saves the values typed in and also the folder paths that Folders set
                    // only in memory.
                    run.Click("btnGuardar");
                }
                // Reload discards these in-memory changes and reads the saved values back, so the
                // next run sees only what was saved.
                Properties.Settings.Default.pathOriginal = "";
                Properties.Settings.Default.paramServer = "";
                Properties.Settings.Default.Reload();

                using (Run run = new Run())
                {
                    // The saved server address, parameter and server folder come back on the next
                    // start.
                    Assert.Equal(server.Address, run.Text("txtRutaSubir"));
                    Assert.Equal("&lote=7", run.Text("txtParamSubirServer"));
                    Assert.Equal("fotos", run.Text("txtDirImgServer"));
                    // The folders come back from the saved store too, since pathOriginal was
                    // cleared before the reload.
                    Assert.Equal("Origen: " + folders.Origin, run.Text("lblDirImgSinProces"));
                    Assert.Equal("Destino: " + folders.Destination, run.Text("lblDirImgProces"));
                    Assert.Equal("Fallidas: " + folders.Failed, run.Text("lblDirImgProcesFail"));

                    run.Click("btnIniciar");
                    Wait.For(() => run.Text("lblCountImgMovidas") == "Imagenes movidas: 1");
                }
                // A single post overall shows the first run uploaded nothing; this one used the
                // saved address and parameter.
                Assert.Equal("/checkPhoto.php?action=add&namePhoto=a.jpg&lote=7", server.Posts.Single().Key);
                // The server folder typed in the box is sent as the post's path field.
                Assert.Equal("fotos", server.Posts.Single().Value["path"]);
            }
        }

        [Fact]
        public void UploadPostsEveryImageAndMovesItToTheDestination()
        {
            long mark = Log.Mark();
            using (Server server = new Server())
            using (Folders folders = new Folders(server.Address, "a.jpg", "b.jpeg", "notas.txt"))
            using (Run run = new Run())
            {
                // Read before the upload, because the file is moved away afterwards.
                byte[] bytes = File.ReadAllBytes(Path.Combine(folders.Origin, "b.jpeg"));
                run.Type("txtDirImgServer", "fotos");
                run.Click("btnIniciar");
                // The upload is over once the button is back to Iniciar, where & marks the
                // shortcut letter, and the final totals are logged.
                Wait.For(() => run.Text("btnIniciar") == "&Iniciar" && Log.Since(mark).Contains("Total de imagenes fallidas"));

                Assert.Equal(new[] { "notas.txt" }, folders.In(folders.Origin));
                Assert.Equal(new[] { "a.jpg", "b.jpeg" }, folders.In(folders.Destination));
                // Posts are sorted before comparing because their order is not checked; notas.txt
                // is never posted.
                Assert.Equal(new[] { "/checkPhoto.php?action=add&namePhoto=a.jpg", "/checkPhoto.php?action=add&namePhoto=b.jpeg" },
                    server.Posts.Select(p => p.Key).OrderBy(k => k));
                var post = server.Posts.Single(p => p.Key.EndsWith("b.jpeg")).Value;
                // The post carries the file's bytes as Base64.
                Assert.Equal(Convert.ToBase64String(bytes), post["photoBase64"]);
                Assert.Equal("fotos", post["path"]);
                Assert.Equal("Imagenes movidas: 2", run.Text("lblCountImgMovidas"));
                Assert.Equal("Imagenes a mover: 0", run.Text("lblCountImgMover"));
                // The progress bar is read on the form's thread and ends full.
                Assert.Equal(100, (int)run.Form.Invoke(new Func<int>(() => ((ProgressBar)run.Form.Controls["progressBar"]).Value)));
                Assert.Contains("Subida completada con exito", Log.Since(mark));
                Assert.Contains("Total de imagenes movidas: 2", Log.Since(mark));
            }
        }

        [Fact]
        public void UploadMovesAnImageThatIsRefusedThreeTimesOrCantBeSentToTheFailedFolder()
        {
            // Every reply refuses the image.
            using (Server server = new Server { Reply = "{\"estado\":0}" })
            using (Folders folders = new Folders(server.Address, "a.jpg"))
            using (Run run = new Run())
            {
                run.Click("btnIniciar");
                Wait.For(() => run.Text("lblCountImgFallidas") == "Imagenes fallidas: 1");

                // One image gets three posts before it is given up.
                Assert.Equal(3, server.Posts.Count);
                Assert.Equal(new[] { "a.jpg" }, folders.In(folders.Failed));
                Assert.Empty(folders.In(folders.Destination));
            }

            // No server listens on port 1, so the post cannot be sent and the image fails in the
            // same way.
            using (Folders folders = new Folders("http://localhost:1", "a.jpg"))
            using (Run run = new Run())
            {
                run.Click("btnIniciar");
                Wait.For(() => run.Text("lblCountImgFallidas") == "Imagenes fallidas: 1");

                // The image is moved into the failed folder.
                Assert.Equal(new[] { "a.jpg" }, folders.In(folders.Failed));
            }
        }

        [Fact]
        public void StopAbortsTheRestOfTheUpload()
        {
            long mark = Log.Mark();
            // Each post takes at least 300 ms, so the stop lands while images are still waiting.
            using (Server server = new Server { Delay = 300 })
            using (Folders folders = new Folders(server.Address, "a.jpg", "b.jpg", "c.jpg", "d.jpg", "e.jpg"))
            using (Run run = new Run())
            {
                run.Click("btnIniciar");
                Wait.For(() => run.Text("lblCountImgMovidas") == "Imagenes movidas: 1");
                // While an upload runs, the same button stops it.
                run.Click("btnIniciar");
                // Iniciar again while the stopped upload still waits for its image starts nothing.
                run.Click("btnIniciar");

                // The form shows the abort at once.
                Assert.Equal("Subida abortada", run.Text("lblProgress"));
                // Red is the error state of the progress bar.
                Assert.Equal(Color.Red, run.Form.Invoke(new Func<Color>(() => run.Form.Controls["progressBar"].ForeColor)));
                // The abort is logged only once the upload reaches it, so the test waits for that
                // line.
                Wait.For(() => Log.Since(mark).Contains("Subida abortada en la imagen: "));
                // Images not yet sent stay in the origin folder.
                Assert.NotEmpty(folders.In(folders.Origin));
                Assert.DoesNotContain("Subida completada con exito", Log.Since(mark));

                // A new start uploads the rest.
                run.Click("btnIniciar");
                Wait.For(() => Log.Since(mark).Contains("Subida completada con exito"));
                // Five files in the destination and five posts in all mean each image was posted
                // exactly once across both starts.
                Assert.Equal(5, folders.In(folders.Destination).Length);
                Assert.Equal(5, server.Posts.Count);
            }
        }

        [Fact]
        public void ExitEndsTheProgramAndLogsTheReason()
        {
            long mark = Log.Mark();
            using (Folders folders = new Folders("http://localhost:1"))
            using (Run run = new Run())
            {
                // Salir ends the program, so Dispose later finds Ended set and closes nothing.
                run.Click("btnSalir");

                Assert.True(run.Ended.WaitOne(10000));
                // The log records why the program closed.
                Assert.Contains("ImageUploader closed - ApplicationExitCall", Log.Since(mark));
            }
        }
    }
}
