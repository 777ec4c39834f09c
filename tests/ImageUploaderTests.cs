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
            long mark = Log.Mark();
            using (Folders folders = new Folders("http://localhost:1", "a.jpg", "b.png", "notas.txt"))
            using (Run run = new Run())
            {
                Assert.Equal("Image Uploader", run.Form.Text);
                Assert.True(Directory.Exists(folders.Destination));
                Assert.True(Directory.Exists(folders.Failed));
                Assert.Equal("Origen: " + folders.Origin, run.Text("lblDirImgSinProces"));
                Assert.Equal("Destino: " + folders.Destination, run.Text("lblDirImgProces"));
                Assert.Equal("Fallidas: " + folders.Failed, run.Text("lblDirImgProcesFail"));
                Assert.Equal("Imagenes a mover: 2", run.Text("lblCountImgMover"));
                Assert.Contains("INFO ImageUploader is running", Log.Since(mark));
            }
        }
    }
}
