namespace RadeonPro
{
    /// <summary>
    /// A web interface answer. For Binary, Response holds the file name and Data the bytes.
    /// </summary>
    public class ResponseData
    {
        public string ReturnCode = "200 OK";
        public string Response = string.Empty;
        public byte[] Data;
        public ResponseKind Kind = ResponseKind.Text;
    }
}
