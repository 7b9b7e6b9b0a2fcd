/*
 * Forwards one-time password requests to the injected OTP API client and returns its result
 * unchanged.
 */
using GalraNo.Mobile.D2d.ApiClient.OtpProvider;
using GalraNo.Mobile.D2d.Dto;

namespace GalraNo.Mobile.D2d.Service.Otp
{
    public class OtpService : IOtpService
    {
        private IGenerateOtpApi igenerateOtpApi;
        public OtpService(IGenerateOtpApi igenerateOtpApi)
        {
            this.igenerateOtpApi = igenerateOtpApi;
        }
        public OtpResultDto GenerateOTP()
        {
            // There is no caching or checking, so each call reaches the API client.
            return igenerateOtpApi.GenerateOTP();
        }
    }
}
