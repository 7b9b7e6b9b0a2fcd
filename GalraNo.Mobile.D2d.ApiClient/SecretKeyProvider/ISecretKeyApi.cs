/*
 * Contract for fetching the connection secret key, either awaited with a result or blocking with
 * none.
 */
using GalraNo.Mobile.D2d.Dto;
using System.Threading.Tasks;

namespace GalraNo.Mobile.D2d.ApiClient.SecretKeyProvider
{
    public interface ISecretKeyApi
    {
        Task<SecureConnectionKey> CallSecretkeyAPI();
        void FetchSecretKeyAPI();
    }
}
