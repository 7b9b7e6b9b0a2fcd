/*
 * Passes secret-key requests straight to the injected API client.
 */
using GalraNo.Mobile.D2d.ApiClient.SecretKeyProvider;
using GalraNo.Mobile.D2d.Dto;
using System.Threading.Tasks;

namespace GalraNo.Mobile.D2d.Service.SecretKey
{
    public class SecretKeyService : ISecretKeyService
    {
        private ISecretKeyApi isecretKeyApi;
        public SecretKeyService(ISecretKeyApi isecretKeyApi)
        {
            this.isecretKeyApi = isecretKeyApi;
        }
        public Task<SecureConnectionKey> CallSecretkeyAPI()
        {
            // Returns the client's task without awaiting it, so callers await the API call
            // themselves.
            return isecretKeyApi.CallSecretkeyAPI();
        }
        public void GetCallSecretkeyAPI()
        {
            // Because this method is void, callers get nothing to await or inspect.
            isecretKeyApi.FetchSecretKeyAPI();
        }
    }
}
