namespace RadeonPro
{
    using System;
    using System.IO;
    using System.IO.MemoryMappedFiles;

    /// <summary>
    /// A named block of memory shared with other processes. Named maps exist only on Windows, so
    /// the block is backed by a file of that name in the temp folder, which every process that
    /// opens the same name maps.
    /// </summary>
    public sealed class RpssdStream : IDisposable
    {
        private FileStream _file;
        private MemoryMappedFile _map;
        private MemoryMappedViewAccessor _view;

        private RpssdStream(string name, int size)
        {
            _file = new FileStream(Path.Combine(Path.GetTempPath(), name + ".shm"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            if (_file.Length < size)
            {
                _file.SetLength(size);
            }
            _map = MemoryMappedFile.CreateFromFile(_file, null, size, MemoryMappedFileAccess.ReadWrite, null, HandleInheritability.None, true);
            _view = _map.CreateViewAccessor(0, size);
        }

        /// <summary>
        /// Opens the block, creating it zero-filled when no process has it yet.
        /// </summary>
        public static RpssdStream Open(string name, int size)
        {
            return new RpssdStream(name, size);
        }

        public void Write(int offset, byte[] data)
        {
            _view.WriteArray(offset, data, 0, data.Length);
        }

        public void Read(int offset, out byte[] data, int length)
        {
            data = new byte[length];
            _view.ReadArray(offset, data, 0, length);
        }

        public void Dispose()
        {
            _view.Dispose();
            _map.Dispose();
            _file.Dispose();
        }
    }
}
