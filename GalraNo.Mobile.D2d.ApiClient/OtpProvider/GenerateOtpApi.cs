/*
 * Fetches a one-time password from the D2D service with a blocking GET and maps the reply to an
 * OtpResultDto. GenerateOTP builds the URL from ServiceUrls, sends it through the injected
 * HttpClient and deserializes a 200 body. Any other status becomes a fixed error result.
 * HttpRequestException is logged through LogAndThrowHttpException and rethrown, while other
 * exceptions are only logged.
 */
using System;
using System.Reflection;
using System.Net;
using System.Net.Http;
using GalraNo.Mobile.D2d.CommanEntity.Constant;
using GalraNo.Mobile.D2d.CommanEntity.Helper;
using Newtonsoft.Json;
using GalraNo.Mobile.D2d.Dto;
using GalraNo.Mobile.D2d.CommanEntity.SeriLog;

namespace GalraNo.Mobile.D2d.ApiClient.OtpProvider
{
    public class GenerateOtpApi : IGenerateOtpApi
    {
        private readonly HttpClient _httpClient;
        private readonly ISeriLogger logger;

        /// <summary>
        /// Returns the third item of ExceptionBuilder's tuple for the caller to throw. The second
        /// item, with the URL and local time appended, is logged as information under this helper's
        /// own method name, not the caller's.
        /// </summary>
        private Exception LogAndThrowHttpException(string apiUrl, string jsonResultString, HttpRequestException exception)
        {
            var errorResult = ExceptionBuilder.GetErrorMessage(jsonResultString, exception);
            var _message = string.Format("{0}  {1}", errorResult.Item2 + " | Url:" + apiUrl, DateTime.Now);
            logger.WriteInformationLog(MethodBase.GetCurrentMethod().Name, this.GetType().Name, _message);
            return errorResult.Item3;
        }

        public GenerateOtpApi(HttpClient httpClient, ISeriLogger logger)
        {
            this._httpClient = httpClient;
            this.logger = logger;

        }      

        public OtpResultDto GenerateOTP()
        {
            OtpResultDto result = new OtpResultDto();         
            string jsonResultString = string.Empty;
          
            string apiUrl = string.Empty;
          
            try
            {
               
                apiUrl = ServiceUrls.D2DApiBaseURL + ServiceUrls.GenerateOtpAPIPath;       
                HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, apiUrl);

                var response = _httpClient.SendAsync(httpRequestMessage).Result;
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    jsonResultString = response.Content.ReadAsStringAsync().Result;
                    response.EnsureSuccessStatusCode();
                    result = JsonConvert.DeserializeObject<OtpResultDto>(jsonResultString);
                }
                else
                {
                    // Every status other than 200, including other 2xx codes, gets this same
                    // message and an empty otp.
                    result.otp = string.Empty;
                    result.message = "Internal server error";

                }
            }
            catch (HttpRequestException ex)
            {
                throw LogAndThrowHttpException(apiUrl, jsonResultString, ex);
            }
            catch (Exception ex)
            {
                // Only logged, then the method returns result as it stood. For example, a failed
                // send returns the default OtpResultDto, because .Result wraps that failure in
                // AggregateException, which lands here.
                logger.WriteErrorLog(MethodBase.GetCurrentMethod().Name, this.GetType().Name, ex.Message, ex.StackTrace);
            }

            return result;

        }
        
    }
}
