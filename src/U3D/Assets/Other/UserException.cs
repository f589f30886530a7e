/*
 * Exception types that carry a message plus a Detail string. The subclasses stand for server error
 * replies, network failures, non-JSON replies and undecodable images. They put the URL or, for
 * JsonParseError, the raw text into Detail and also keep it in their own field.
 */
using System;

namespace U3D.Assets.Other.UserException
{
    /// <summary>
    /// 应用自身的异常；Detail 带出错位置等附加信息
    /// </summary>
    class UserException : Exception
    {
        public string Detail;
        public UserException(string message, string detail) : base(message)
        {
            Detail = detail;
        }
    }

    /// <summary>
    /// 服务器返回了错误信息
    /// </summary>
    class ServiceDataError : UserException
    {
        public string URL;
        /// <summary>
        /// The server's message is passed on unchanged, and the URL becomes Detail.
        /// </summary>
        public ServiceDataError(string url, string message) : base(message, url)
        {
            URL = url;
        }
    }

    /// <summary>
    /// 请求失败（连接、超时、中止、HTTP错误）
    /// </summary>
    class NetworkException : UserException
    {
        public string URL;
        public string Info;
        /// <summary>
        /// The message is prefixed with "网络错误:", while Info keeps the bare text.
        /// </summary>
        public NetworkException(string url, string info) : base("网络错误:" + info, url)
        {
            URL = url;
            Info = info;
        }
    }

    /// <summary>
    /// 返回的内容不是JSON
    /// </summary>
    class JsonParseError : UserException
    {
        public string JSON;
        /// <summary>
        /// The message is fixed, and the whole unparsed text becomes Detail.
        /// </summary>
        public JsonParseError(string json) : base("数据格式错误", json)
        {
            JSON = json;
        }
    }

    /// <summary>
    /// 图片无法解码
    /// </summary>
    class ImageFormatError : UserException
    {
        public string URL;
        public ImageFormatError(string url) : base("图片格式错误", url)
        {
            URL = url;
        }
    }
}
