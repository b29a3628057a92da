/*
 * Posts JSON requests to the game server and turns every outcome into an ApiResult instead of an
 * exception. Each public call names a path and a request object. Post serializes that object,
 * sends it with the single shared HttpClient, and deserializes a success body as an ApiResult of
 * the requested type. A non-success status yields HasError with the status code and body, and any
 * exception yields HasError with its message.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Common;
using Newtonsoft.Json;

namespace Mobile
{
    /// <summary>
    /// Calls to the game server, at the setting SERVER_URL or else the site. A failed call comes
    /// back as an ApiResult with HasError and ErrorMessage; nothing throws.
    /// </summary>
    public static class ApiFactory
    {
        static readonly HttpClient client = new HttpClient();

        /// <summary>
        /// Read again on every call. The URL must end with a slash, since Post appends paths such
        /// as api/join with no separator.
        /// </summary>
        public static string ServerUrl => Environment.GetEnvironmentVariable("SERVER_URL") ?? "https://bramero-alpha.com/";

        public static Task<ApiResult<bool>> SendDebugMessage(string message)
        {
            return Post<bool>("api/debug", new DebugMessage() { Message = message });
        }

        public static Task<ApiResult<PlayerJoinResponse>> Join(PlayerAndGame playerAndGame)
        {
            return Post<PlayerJoinResponse>("api/join", playerAndGame);
        }

        public static Task<ApiResult<bool>> SendLocation(PlayerPacketToServer packet)
        {
            return Post<bool>("api/location", packet);
        }

        static async Task<ApiResult<T>> Post<T>(string path, object value)
        {
            try
            {
                var content = new StringContent(JsonConvert.SerializeObject(value), Encoding.UTF8, "application/json");
                using (var response = await client.PostAsync(ServerUrl + path, content))
                {
                    var text = await response.Content.ReadAsStringAsync();
                    if (!response.IsSuccessStatusCode)
                    {
                        return new ApiResult<T>() { HasError = true, ErrorMessage = $"{(int)response.StatusCode} {text}" };
                    }
                    return JsonConvert.DeserializeObject<ApiResult<T>>(text);
                }
            }
            catch (Exception ex)
            {
                return new ApiResult<T>() { HasError = true, ErrorMessage = ex.Message };
            }
        }
    }
}
