using System;
using System.IO;
using System.Text.RegularExpressions;
using Sage.Data.CRE;
using Sage.Data.CRE.Transactional;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Sage.CRE300.Accounting.Tests
{
    /// <summary>
    /// A data folder in a new temporary folder, with the records a test writes first.
    /// </summary>
    internal sealed class TestFolder : IDisposable
    {
        public TestFolder()
        {
            Path = Directory.CreateTempSubdirectory("cre-test-").FullName;
        }

        public string Path { get; private set; }

        public T Insert<T>(int fileNum, int recordNum, IDataMapper mapper, T data)
        {
            new GenericRecord<T>(fileNum, new DataFolder(Path), recordNum, mapper) { Data = data }.Insert();
            return data;
        }

        public void Header<T>(int fileNum, int headerNum, IDataMapper mapper, T data)
        {
            new GenericHeader<T>(fileNum, new DataFolder(Path), headerNum, mapper) { Data = data }.Update();
        }

        /// <summary>
        /// Moves every stored date and time stamp back, as if the records were written long ago,
        /// so that a write in the same second still changes the stamp.
        /// </summary>
        public void BackdateStamps()
        {
            foreach (string file in Directory.GetFiles(Path, "*.txt"))
            {
                File.WriteAllText(file, Regex.Replace(File.ReadAllText(file), @"([DT]STA?MP)=DateTime:[^\t\r\n]*", "$1=DateTime:2000-01-01T08:00:00"));
            }
        }

        public void Dispose()
        {
            Directory.Delete(Path, true);
        }
    }
}
