/*
 * Describes a WCF service contract whose two operations each send a file name and its content as
 * strings and get a bool back from the service.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace brasavel.ExporterToOIS
{
    [ServiceContract(Namespace = "http://www.webservices.example/WebServices/")]
    public interface IOisWebServiceClientChannel
    {
        [OperationContract(Action = "http://www.webservices.example/WebServices/fileSave", ReplyAction = "*")]
        bool fileSave(string nameFile, string content);

        /// <summary>
        /// Takes the same parameters as fileSave but is sent under its own SOAP action.
        /// </summary>
        [OperationContract(Action = "http://www.webservices.example/WebServices/AnonymousFileSave", ReplyAction = "*")]
        bool AnonymousFileSave(string nameFile, string content);
    }
}
