namespace RadeonPro
{
    /// <summary>
    /// A web interface request: the path asked for, still URL-encoded, such as "/play/c/x.exe".
    /// </summary>
    public class RequestData
    {
        private string _fileName;

        public RequestData(string fileName)
        {
            _fileName = fileName;
        }

        public string GetFileName()
        {
            return _fileName;
        }
    }
}
