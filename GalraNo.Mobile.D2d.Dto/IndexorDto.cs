/*
 * Holds two integers and a flag, which default to zero, zero and false.
 */
namespace GalraNo.Mobile.D2d.Dto
{
    public class IndexorDto
    {
        public int StartIndex { get; set; }
        public int EndIndex { get; set; }
        public bool NewLineFound { get; set; }
    }
}
