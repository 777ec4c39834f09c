/*
 * Plain holder of five public string properties, with no validation, parsing or behaviour of its
 * own.
 */
namespace imageUploader
{
    internal class ImgCompressedInfo // tinypng 图片压缩用
    {
        public ImgCompressedInfo()
        { }

        public string Src { set; get; }
        public string Dest { set; get; }
        /// <summary>
        /// The sizes are stored as strings, so any numeric comparison needs parsing first.
        /// </summary>
        public string Src_Size { set; get; }
        public string Dest_Size { set; get; }
        public string Percent { set; get; }

    }
}
