/*
 * Holds one file's name, bytes, MIME type and form field name; the MIME type defaults to generic
 * binary and the field name to "file".
 */
namespace WelreTro.Framework.Shared
{
    public class AttachedFile
    {
        public AttachedFile()
        {
            ContentType = "application/octet-stream";
            FieldName = "file";
        }
        public string FileName { get; set; }
        public byte[] Content { get; set; }
        public string ContentType { get; set; }
        public string FieldName { get; set; }
    }
}
