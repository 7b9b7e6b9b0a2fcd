/*
 * Obtains the connection secret key from the D2D service and records it in the static
 * ApplicationConfig. CallSecretkeyAPI awaits SecretKeyAPICall, which performs the GET, sets
 * ApplicationConfig on a 200 and returns the parsed reply. CallSecretkeyAPI then judges success by
 * whether a key came back and saves it encrypted. FetchSecretKeyAPI repeats the GET synchronously
 * and only updates ApplicationConfig. Both paths write the same static state, so whichever writes
 * last decides the key in use.
 */
using GalraNo.Mobile.D2d.CommanEntity.Constant;
using GalraNo.Mobile.D2d.CommanEntity.Helper;
using GalraNo.Mobile.D2d.CommanEntity.SeriLog;
using GalraNo.Mobile.D2d.Dto;
using Newtonsoft.Json;
using System;
using System.Reflection;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace GalraNo.Mobile.D2d.ApiClient.SecretKeyProvider
{
    public class SecretKeyApi : ISecretKeyApi
    {
        private readonly HttpClient _httpClient;
        private ISeriLogger logger;

        /// <summary>
        /// Logs ExceptionBuilder's message with the URL and local time under this helper's own
        /// name, and returns the exception that the caller throws.
        /// </summary>
        private Exception LogAndThrowHttpException(string apiUrl, string jsonResultString, HttpRequestException exception)
        {
            var errorResult = ExceptionBuilder.GetErrorMessage(jsonResultString, exception);
            var _message = string.Format("{0}  {1}", errorResult.Item2 + " | Url:" + apiUrl, DateTime.Now);
            logger.WriteInformationLog(MethodBase.GetCurrentMethod().Name, this.GetType().Name, _message);
            return errorResult.Item3;
        }

        public SecretKeyApi(HttpClient httpClient, ISeriLogger logger)
        {
            this._httpClient = httpClient;
            this.logger = logger;

        }

        /// <summary>
        /// Wraps SecretKeyAPICall so callers always get a result object; failures set
        /// isSecureConnection false and a message instead of propagating.
        /// </summary>
        public async Task<SecureConnectionKey> CallSecretkeyAPI()
        {
            SecureConnectionKey response = new SecureConnectionKey();
            ActivationKeyEnryption encryptData = new ActivationKeyEnryption();
            try
            {
                response = await SecretKeyAPICall();
                // A null apiData, as when SecretKeyAPICall swallowed a non-HTTP exception, makes
                // this line throw NullReferenceException, which the catch below turns into the
                // failed result.
                if (!string.IsNullOrEmpty(response.apiData.secretKey))
                {
                    response.isSecureConnection = true;
                    response.secureConnectionMsg = "secure connection successful";
                    // Stored encrypted, so that the next start reconnects with it.
                    encryptData.SaveSecretKey(response.apiData.secretKey);
                }
                else
                {
                    // Reached, for example, on a 200 with an empty key, where SecretKeyAPICall has
                    // already set IsSecureConnectionEstablished true and SecretKey empty. Both are
                    // reset here, the server's message is passed on, and apiData is dropped.
                    response.isSecureConnection = false;
                    ApplicationConfig.IsSecureConnectionEstablished = false;
                    ApplicationConfig.SecretKey = string.Empty;
                    response.secureConnectionMsg = response.apiData.message;
                    response.apiData = null;
                }
            }
            catch (Exception ex)
            {
                // This catch also receives the HttpRequestException rethrown by SecretKeyAPICall,
                // and it does not touch ApplicationConfig.
                response.isSecureConnection = false;
                response.secureConnectionMsg = "secure connection failed";
                response.apiData = null;
                var _message = string.Format("{0}  {1}", ex.Message, DateTime.Now);
                logger.WriteInformationLog(MethodBase.GetCurrentMethod().Name, this.GetType().Name, _message);
            }

            return response;
        }

        /// <summary>
        /// Sets isSecureConnection true only for status 200. Any other status still parses the body
        /// into apiData, so its message can be passed on. HttpRequestException from the send is
        /// logged and rethrown. Other exceptions, such as malformed JSON, are logged and give a
        /// result with null apiData.
        /// </summary>
        public async Task<SecureConnectionKey> SecretKeyAPICall()
        {
            SecureConnectionKey result = new SecureConnectionKey();
            string jsonResultString = string.Empty;
            string apiUrl = string.Empty;
            ConnectionSecretKeyDto contentResult = new ConnectionSecretKeyDto();
            try
            {
                apiUrl = ServiceUrls.D2DApiBaseURL + ServiceUrls.GetSecretKeyAPIPath;
                var _message = string.Format("{0}  {1}",apiUrl, DateTime.Now);
                logger.WriteInformationLog(MethodBase.GetCurrentMethod().Name, this.GetType().Name, _message);
                var response = await _httpClient.GetAsync(apiUrl);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    jsonResultString = response.Content.ReadAsStringAsync().Result;
                    response.EnsureSuccessStatusCode();
                    contentResult = JsonConvert.DeserializeObject<ConnectionSecretKeyDto>(jsonResultString);

                    // Written for any 200, even one whose secretKey is empty; CallSecretkeyAPI
                    // resets these values in that case.
                    ApplicationConfig.IsSecureConnectionEstablished = true;
                    ApplicationConfig.SecretKey = contentResult.secretKey;
                    result.apiData = contentResult;
                    result.isSecureConnection = true;
                }
                else
                {
                    jsonResultString = response.Content.ReadAsStringAsync().Result;
                    contentResult = JsonConvert.DeserializeObject<ConnectionSecretKeyDto>(jsonResultString);
                    result.isSecureConnection = false;
                    result.apiData = contentResult;
                }
            }
            catch (HttpRequestException ex)
            {
                throw LogAndThrowHttpException(apiUrl, jsonResultString, ex);
            }
            catch (Exception ex)
            {
                var _message = string.Format("{0}  {1}", ex.Message, DateTime.Now);                
                logger.WriteInformationLog(MethodBase.GetCurrentMethod().Name, this.GetType().Name, _message);
            }

            return result;

        }

        /// <summary>
        /// Blocking variant that accepts any 2xx, not only 200. The result is local and discarded,
        /// so the only lasting effect is on ApplicationConfig. A non-success status leaves
        /// ApplicationConfig unchanged. Every exception, including a failed send or bad JSON, is
        /// swallowed without logging.
        /// </summary>
        public void FetchSecretKeyAPI()
        {
            SecureConnectionKey result = new SecureConnectionKey();
            string jsonResultString = string.Empty;
            string apiUrl = string.Empty;
            ConnectionSecretKeyDto contentResult = new ConnectionSecretKeyDto();
            try
            {
                apiUrl = ServiceUrls.D2DApiBaseURL + ServiceUrls.GetSecretKeyAPIPath;
                HttpResponseMessage response = _httpClient.GetAsync(apiUrl).Result;
                if (response.IsSuccessStatusCode)
                {
                    contentResult = JsonConvert.DeserializeObject<ConnectionSecretKeyDto>(response.Content.ReadAsStringAsync().Result);
                    ApplicationConfig.IsSecureConnectionEstablished = true;
                    ApplicationConfig.SecretKey = contentResult.secretKey;
                    result.apiData = contentResult;
                    result.isSecureConnection = true;
                }
                else
                {
                    result.isSecureConnection = false;
                    result.apiData = contentResult;
                }
            }
            catch (Exception)
            {
            }

        }
    }
}
