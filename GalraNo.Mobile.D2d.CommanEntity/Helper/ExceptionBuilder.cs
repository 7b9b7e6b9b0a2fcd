/*
 * Turns an error response body into an ErrorResultDto, a message, and an HttpRequestException that
 * carries the message.
 */
using Newtonsoft.Json;
using System.Net.Http;
using GalraNo.Mobile.D2d.Dto;

namespace GalraNo.Mobile.D2d.CommanEntity.Helper
{
    public static class ExceptionBuilder
    {
        public static (ErrorResultDto errorResult, string errorMessage, HttpRequestException errorException) GetErrorMessage(string jsonResultString, HttpRequestException exception)
        {
            var errorResult = new ErrorResultDto();
            try
            {
                errorResult = (ErrorResultDto)JsonConvert.DeserializeObject<ErrorResultDto>(jsonResultString);
            }
            catch 
            {
                // A body that is not valid JSON is kept whole as the error text.
                errorResult.error = jsonResultString;
            }
            // detail wins over error: {"detail":"x","error":"y"} gives "x". An empty body
            // deserializes to null, so the message is null.
            var errorMessage = string.IsNullOrEmpty(errorResult?.detail) ? errorResult?.error : errorResult.detail;
            var errorException = new HttpRequestException(errorMessage);  

            return (errorResult, errorMessage, errorException);
        }
    }
}
