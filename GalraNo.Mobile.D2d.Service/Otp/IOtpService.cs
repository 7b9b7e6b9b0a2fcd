/*
 * Defines the contract for producing a one-time password result object.
 */
using GalraNo.Mobile.D2d.Dto;

namespace GalraNo.Mobile.D2d.Service.Otp
{
    public interface IOtpService
    {
        OtpResultDto GenerateOTP();
    }
}
