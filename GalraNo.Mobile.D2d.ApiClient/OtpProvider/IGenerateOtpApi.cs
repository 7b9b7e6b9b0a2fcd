/*
 * Contract for obtaining a one-time password result from the service.
 */
using GalraNo.Mobile.D2d.Dto;

namespace GalraNo.Mobile.D2d.ApiClient.OtpProvider
{
    public interface IGenerateOtpApi
    {
        OtpResultDto GenerateOTP();
    }
}
