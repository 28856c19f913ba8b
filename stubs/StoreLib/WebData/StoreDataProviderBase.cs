// Stand-in for StoreLib's data provider base: fetches a request's URL over HTTP, parses the XML and calls back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Evvinor.Plugin.StoreLib.Arguments;
using Evvinor.Plugin.StoreLib.Helpers;
using Evvinor.Plugin.StoreLib.Models;

namespace Evvinor.Plugin.StoreLib.WebData
{
    public abstract class StoreDataProviderBase
    {
        /// <summary>
        /// Sends the request off the calling thread and hands the parsed model (an Error when the
        /// request, the XML or the parser fails) to callback, on the caller's synchronization
        /// context when it had one.
        /// </summary>
        public void RequestWebData(IDataRequestParam param, Action<ModelLoadedEventArgs> callback)
        {
            SynchronizationContext context = SynchronizationContext.Current;

            ThreadPool.QueueUserWorkItem(state =>
            {
                ModelLoadedEventArgs args = new ModelLoadedEventArgs(LoadModel(param), param);
                if (callback == null)
                    return;

                if (context != null)
                    context.Post(s => callback(args), null);
                else
                    callback(args);
            });
        }

        protected abstract string GetRequestUrl(IDataRequestParam param);

        protected abstract IContentsStoreModel ParseWebData(IDataRequestParam param, XDocument doc);

        protected virtual CategoryList ParsingCategoryList(XDocument doc)
        {
            return new CategoryList()
            {
                Categories = ParsingCategory(doc)
            };
        }

        /// <summary>
        /// Reads every //Category {CategoryID, CategoryName, CategoryImage} with its SubCategory
        /// children {SubCategoryID, SubCategoryName, SubCategoryImage}.
        /// </summary>
        protected virtual IEnumerable<Category> ParsingCategory(XDocument doc)
        {
            return (from item in doc.Descendants("Category")
                    let id = ElementValue(item, "CategoryID")
                    let name = ElementValue(item, "CategoryName")
                    let image = ElementValue(item, "CategoryImage")
                    select new Category()
                    {
                        CategoryID = id,
                        CategoryName = name,
                        CategoryImage = image,
                        SubCategories = (from sub in item.Elements("SubCategory")
                                         select new SubCategory()
                                         {
                                             MainCategoryID = id,
                                             MainCategoryName = name,
                                             MainCategoryImage = image,
                                             SubCategoryID = ElementValue(sub, "SubCategoryID"),
                                             SubCategoryName = ElementValue(sub, "SubCategoryName"),
                                             SubCategoryImage = ElementValue(sub, "SubCategoryImage")
                                         }).ToList()
                    }).ToList();
        }

        private static string ElementValue(XElement parent, string name)
        {
            return ((string)parent.Element(name) ?? string.Empty).Trim();
        }

        private IContentsStoreModel LoadModel(IDataRequestParam param)
        {
            HttpStatusCode statusCode = 0;
            string body;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(GetRequestUrl(param));
                request.Method = "GET";
                request.CookieContainer = CookieHelper.Cookies;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    statusCode = response.StatusCode;
                    body = ReadBody(response);
                }
            }
            catch (WebException ex)
            {
                HttpWebResponse response = ex.Response as HttpWebResponse;
                if (response != null)
                {
                    statusCode = response.StatusCode;
                    response.Close();
                    return CreateError(((int)statusCode).ToString(), ex.Message, statusCode);
                }
                return CreateError(ex.Status.ToString(), ex.Message, statusCode);
            }
            catch (Exception ex)
            {
                return CreateError("RequestError", ex.Message, statusCode);
            }

            if ((int)statusCode < 200 || (int)statusCode > 299)
                return CreateError(((int)statusCode).ToString(), "HTTP " + (int)statusCode, statusCode);

            XDocument doc;
            try
            {
                doc = XDocument.Parse(body);
            }
            catch (Exception ex)
            {
                return CreateError("XmlError", ex.Message, statusCode);
            }

            try
            {
                IContentsStoreModel model = ParseWebData(param, doc);
                if (model == null)
                    return CreateError("NoModel", "The response gave no model.", statusCode);
                return model;
            }
            catch (Exception ex)
            {
                return CreateError("ParseError", ex.Message, statusCode);
            }
        }

        private static string ReadBody(HttpWebResponse response)
        {
            Encoding encoding = Encoding.UTF8;
            if (!string.IsNullOrEmpty(response.CharacterSet))
            {
                try
                {
                    encoding = Encoding.GetEncoding(response.CharacterSet);
                }
                catch (ArgumentException)
                {
                }
            }
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding, true))
            {
                return reader.ReadToEnd();
            }
        }

        private static Error CreateError(string errorCode, string errorMsg, HttpStatusCode statusCode)
        {
            return new Error()
            {
                ErrorCode = errorCode,
                ErrorMsg = errorMsg,
                StatusCode = statusCode
            };
        }
    }
}
