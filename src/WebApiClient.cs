/*
 * Wraps a WebClient to call a token-protected JSON web API. The constructor stores the addresses
 * and credentials and creates the client. GetSecurityToken posts the credentials as form values
 * and, when a token is parsed, sets a Bearer Authorization header that every later request on the
 * same client reuses. The Get and Post methods build a relative URL from the API route, an
 * optional method name and route segments, exchange JSON, and deserialize the reply into the
 * caller's type. ResponseHtml is cleared at the start of each call and is filled only when the
 * token reply cannot be parsed.
 */
using Newtonsoft.Json;
using BranoTor.Models;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Text;

namespace BranoTor
{
    public class WebApiClient : IDisposable
    {
        #region Properties
        /// <summary>
        /// One client is shared by all calls, so headers set on it, such as Authorization and
        /// Content-Type, carry over to every later request.
        /// </summary>
        private WebClient _client;
        public string Username { get; private set; }
        public string RootAddress { get; private set; }
        public string ApiAddress { get; private set; }
        public string Password { get; private set; }
        public TokenData Token { get; private set; }
        public string ResponseHtml { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// apiBaseAddress becomes the client's base address, so the relative URLs built by
        /// FormatUrl resolve against it; apiRoute becomes the first path segment of every API call.
        /// </summary>
        public WebApiClient(string apiBaseAddress, string apiRoute, string username, string password)
        {
            RootAddress = apiBaseAddress;
            ApiAddress = apiRoute;
            Username = username;
            Password = password;
            this.Initialize();
        }

        #endregion

        #region Methods

        private void Initialize()
        {
            _client = new WebClient();
            _client.BaseAddress = this.RootAddress;
            _client.Headers[HttpRequestHeader.Accept] = "application/x-www-form-urlencoded";
        }

        /// <summary>
        /// tokenAddress is resolved against the root address and does not use the API route.
        /// Network failures from UploadValues propagate as exceptions instead of returning false.
        /// </summary>
        public bool GetSecurityToken(string tokenAddress = "Token")
        {
            this.ResetResponse();
            var data = new NameValueCollection
            {
                { "grant_type", "password" },
                { "username", this.Username },
                { "password", this.Password }
            };

            var response = _client.UploadValues(tokenAddress, "POST", data);
            var responseString = Encoding.UTF8.GetString(response);

            // The JsonProperty names on TokenData map reply keys such as access_token and .expires
            // onto its properties.
            this.Token = JsonConvert.DeserializeObject<TokenData>(responseString);

            // A null result, for example from an empty body, keeps the raw reply in ResponseHtml
            // for the caller to inspect.
            if (this.Token != null)
            {
                _client.Headers[HttpRequestHeader.Authorization] = "Bearer " + this.Token.access_token;
                return (this.Token.access_token != string.Empty);
            }
            else
            {
                this.ErrorResponse(responseString);
                return false;
            }
        }

        /// <summary>
        /// Call return objec from specify api method destination 
        /// </summary>
        /// <typeparam name="T">Object type for return</typeparam>
        /// <param name="result">out T object type</param>
        public bool CallGetApiMethod<T>(out T result)
        {
            // An empty method leaves the URL as just the API route.
            return this.CallGetApiMethod<T>(string.Empty, out result);
        }

        /// <summary>
        /// Call return objec from specify api method destination 
        /// </summary>
        /// <typeparam name="T">Object type for return</typeparam>
        /// <param name="method">Api method</param>
        /// <param name="result">out T object type</param>
        public bool CallGetApiMethod<T>(string method, out T result, params string[] routeParams)
        {
            this.ResetResponse();

            result = default(T);
            // The method never returns false: HTTP and JSON errors surface as exceptions from
            // DownloadData or DeserializeObject.
            var response = Encoding.UTF8.GetString(_client.DownloadData(this.FormatUrl(method, routeParams)));
            result = JsonConvert.DeserializeObject<T>(response);
            return true;
        }

        /// <summary>
        /// Call with object to destination 
        /// </summary>
        /// <typeparam name="T">Object type for send</typeparam>
        public bool CallPostApiMethod<T>(T value, out T result, params string[] routeParams)
        {
            return this.CallPostApiMethod<T>(string.Empty, value, out result, routeParams);
        }


        /// <summary>
        /// Call with object to destination 
        /// </summary>
        /// <typeparam name="T">Object type for send</typeparam>
        public bool CallPostApiMethod<T>(string method, T value, out T result, params string[] routeParams)
        {
            this.ResetResponse();

            try
            {
                result = value;

                var json = JsonConvert.SerializeObject(value);
                var data = Encoding.UTF8.GetBytes(json);

                // This Content-Type stays on the shared client for later requests.
                _client.Headers[HttpRequestHeader.ContentType] = "application/json";

                var response = Encoding.UTF8.GetString(_client.UploadData(this.FormatUrl(method, routeParams), "POST", data));
                result = JsonConvert.DeserializeObject<T>(response);

                return true;
            }
            catch (Exception ex)
            {

                // The original exception is kept as InnerException.
                throw new Exception("CallPostApiMethod error", ex);
            }

           
        }

        private void ErrorResponse(string response)
        {
            this.ResponseHtml = response;
        }

        private void ResetResponse()
        {
            this.ResponseHtml = string.Empty;
        }

        /// <summary>
        /// Example: ApiAddress "api", method "Grupe" and routeParams {"5"} give "api/Grupe/5". The
        /// segments are joined as given, without encoding.
        /// </summary>
        private string FormatUrl(string method, params string[] routeParams)
        {
            var urlParts = new List<string>();
            urlParts.Add(this.ApiAddress);

            if (!string.IsNullOrEmpty(method))
                urlParts.Add(method);

            if (routeParams != null && routeParams.Length > 0)
                urlParts.AddRange(routeParams);

            return string.Join("/", urlParts.ToArray());
        }

        /// <summary>
        /// A second call does nothing, because _client is checked for null and then cleared.
        /// </summary>
        public void Dispose()
        {
            if (_client != null)
                _client.Dispose();

            _client = null;
        }

        #endregion
    }
}
