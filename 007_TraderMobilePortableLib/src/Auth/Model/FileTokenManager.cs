/*
 * Persists a single Token as JSON in a file named at construction, inside the data directory
 * reported by IFileOperation, doing the file work on a thread-pool task.
 */
using PortableCSharpLib.WebApi;
using PortableCSharpLib.WebApi.Common;
using PortableTechnicalAnalysis.Interface;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System;

namespace TraderMobilePortableLib.Auth.Model
{
    public class FileTokenManager : ITokenManager
    {
        IFileOperation _fileOp;
        string _filename;
        public FileTokenManager(IFileOperation fileOp, string filename)
        {
            _fileOp = fileOp;
            _filename = filename;
        }
        public async Task<Token> GetToken()
        {
            
            var t = await Task.Run(() =>
            {
                // Task.Run unwraps the inner Task returned here, so awaiting it yields the Token
                // itself.
                return Task.FromResult(JsonConvert.DeserializeObject<Token>(
                    _fileOp.ReadFile(_fileOp.GetDataFileDirectory()
                    + _fileOp.GetPathSeperator() + _filename)));
            });

            return t;
        }

        public async Task SetToken(Token token)
        {
            await Task.Run(() =>
            {
                // A null token writes empty content, clearing the stored token rather than
                // deleting the file.
                string content = "";
                if (token != null)
                {
                    content = JsonConvert.SerializeObject(token);
                }
                _fileOp.WriteFile(_fileOp.GetDataFileDirectory()
                        + _fileOp.GetPathSeperator() + _filename,
                    content);
            });
        }
    }
}
