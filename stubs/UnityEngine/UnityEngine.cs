// Stand-in for the Unity engine: a plain replacement with only the members that
// SynoTraWorkaroundTracker calls, so that the tracker builds and runs outside Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        /// <summary>
        /// Runs the routine to its end, waiting on each WWW that it yields.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
                if (routine.Current is WWW www) www.request.Wait();
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in the working directory, one "key=value" line each, so values last from one launch
        /// to the next.
        /// </summary>
        private const string FileName = "PlayerPrefs.txt";

        private static Dictionary<string, string> Load()
        {
            if (!File.Exists(FileName)) return new Dictionary<string, string>();
            return File.ReadAllLines(FileName).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1]);
        }

        public static int GetInt(string key)
        {
            return Load().TryGetValue(key, out string value) ? int.Parse(value) : 0;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, string> prefs = Load();
            prefs[key] = value.ToString();
            File.WriteAllLines(FileName, prefs.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public class WWW
    {
        /// <summary>
        /// The GET starts when the WWW is made; its result is the error, null on success.
        /// </summary>
        internal readonly Task<string> request;

        public WWW(string url)
        {
            request = Get(url);
        }

        public string error
        {
            get { return request.Result; }
        }

        private static async Task<string> Get(string url)
        {
            try
            {
                // A new client each time, so that http_proxy and HttpClient.DefaultProxy apply.
                using (HttpClient client = new HttpClient())
                using (HttpResponseMessage response = await client.GetAsync(url))
                {
                    return response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }
    }
}
