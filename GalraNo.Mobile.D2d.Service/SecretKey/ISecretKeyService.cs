/*
 * Declares secret-key operations: one awaitable that returns a connection key, and one that
 * returns nothing.
 */
using GalraNo.Mobile.D2d.Dto;
using System.Threading.Tasks;

namespace GalraNo.Mobile.D2d.Service.SecretKey
{
    public interface ISecretKeyService
    {
        Task<SecureConnectionKey> CallSecretkeyAPI();
        void GetCallSecretkeyAPI();
    }

}
