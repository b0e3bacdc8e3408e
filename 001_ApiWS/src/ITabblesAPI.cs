/*
 * Defines the WCF service contract for the tagging API, plus the icon enum that items carry. Each
 * operation except TagGenericInTabbles and TagGenericWithTags is marked WebGet, so it can be
 * called by HTTP GET with its parameters taken from the query string and an XML reply. The
 * ServiceKnownType attributes let the serializer handle GenericItem, lists of GenericItem and icon
 * values in messages.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace ApiWS
{
    [ServiceContract]
    [ServiceKnownType(typeof(GenericItem))]
    [ServiceKnownType(typeof(List<GenericItem>))]
    [ServiceKnownType(typeof(icon))]
    public interface ITabblesAPI
    {
        // Use [WebGet] for resources that can be cached
        // Use [WebInvoke] for others
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Xml)]
        void TagMailInTabbles(string name, string path);  

        [OperationContract]
        void TagGenericInTabbles(List<GenericItem> objects);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Xml)]
        List<GenericItem> test();

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Xml)]
        List<string> GetAllTags();
        
        /// <summary>
        /// WrappedRequest is needed because this operation takes two body parameters, and an
        /// unwrapped body can carry only one.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        void TagGenericWithTags(List<GenericItem> objects, List<string> tags);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Xml)]
        string GetData(string value);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Xml)]
        List<string> GetTag(string filename, bool isDir);
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Xml)]
        void CreateTag(string tagname);
    }

    [Serializable]
    [DataContract]
    public enum icon
    {
        /// <summary>
        /// Each value needs EnumMember for the data contract serializer to accept it; a value
        /// without it could not be sent.
        /// </summary>
        [EnumMember]
        mail, [EnumMember]
        document, [EnumMember]
        contract, [EnumMember]
        other
    }
}
