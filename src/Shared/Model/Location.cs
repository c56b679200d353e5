/*
 * Models a location as an XML-serializable element that holds a parameter and a list of actions,
 * with a name kept outside the XML and fetched over the proxy. BeginInitialize asks the proxy for
 * the name. The read callback then stores it and marks the element initialized. The default
 * location skips the request and shows a localized name instead. ChangeName sets the name locally,
 * sends it to the proxy and raises a model update at once, without waiting for the reply.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Shared.Model.Infra;
using Shared;
using Shared.Localization;
using System.Diagnostics;

namespace Shared.Model
{
  [Serializable]
  [DebuggerDisplay("UId={UniqueId},ElvinixId={ElvinixId},Count={Actions.Count}")]
  public class Location : ModelElement
  {         
    /// <summary>
    /// Backing field for Name. Only the read-name callback and ChangeName fill it.
    /// </summary>
    private string _name;

    public Location()
    {
    }

    [XmlAttribute("id")]
    public uint ElvinixId { get; set; }

    [XmlElement("Parameter")]
    public Parameter Parameter { get; set; }

    [XmlArray("Actions"), XmlArrayItem("Action", typeof(Action), IsNullable = false)]
    public List<Action> Actions { get; set; }

    [XmlIgnore()]
    public String Name
    {
      get
      {
        if (this.IsDefaultLocation)
        {
          return Localizer.GetText("Default");
        }
        else
        {
          return this._name;
        }
      }
      private set
      {
        this._name = value;
      }
    }

    [XmlIgnore()]
    public Boolean NameChangeAllowed
    {
      get
      {
        return !this.IsDefaultLocation;
      }
    }

    [XmlIgnore()]
    public String UniqueId { get; internal set; }

    public void InitializeUniqueId()
    {
      // IsDefaultLocation must already be set before this runs, because it chooses which id is
      // built.
      if (this.IsDefaultLocation)
      {
        this.UniqueId = "DEFAULT";
      }
      else
      {
        // Formats the parameter id as text, so id 12 gives "12". A non-default location needs
        // Parameter set here.
        this.UniqueId = string.Format("{0}", this.Parameter.Id);
      }
    }    

    public void ChangeName(string newName)
    {
      if (this.NameChangeAllowed)
      {        
        this.Name = newName;
        // The reply is not awaited. The new name is already in place locally, and a failed reply
        // only reports a communication error without restoring the old name.
        NhcRoot.Root.Proxy.BeginSendRequest(new IIpInterfaceProxy.IpProxyRequest.IpProxyRequestUpdateName { Id = this.Parameter.Id, NewValue = newName }, this.UpdateNameResponseCallback);
        this.OnModelUpdate();
      }
    }

    public override void BeginInitialize()
    {
      if (!this.IsDefaultLocation)
      {
        NhcRoot.Root.Proxy.BeginSendRequest(new IIpInterfaceProxy.IpProxyRequest.IpProxyRequestReadName { Id = this.Parameter.Id }, this.ReadNameResponseCallback);
      }
      else
      {
        // The default location reads no name (it shows a localized one), so it is done at once.
        this.InitializationDone();
      }
    }  

    void ReadNameResponseCallback(IIpInterfaceProxy.IpProxyResponse.IpProxyResponse response)
    {
      if (response.Success)
      {
        IIpInterfaceProxy.IpProxyResponse.IpProxyResponseReadName readNameResponse = response as IIpInterfaceProxy.IpProxyResponse.IpProxyResponseReadName;

        // If the response is not the read-name type, the name stays unchanged, but initialization
        // still completes.
        if (readNameResponse != null)
        {
          this.Name = readNameResponse.Name;          
        }
        this.InitializationDone();
      }
      else
      {
        // On failure IsInitialized stays false, and no model update is raised.
        NhcRoot.Root.NotifyCommunicationError();
      }     
    }

    void UpdateNameResponseCallback(IIpInterfaceProxy.IpProxyResponse.IpProxyResponse response)
    {
      if (!response.Success)
      {
        NhcRoot.Root.NotifyCommunicationError();
      }
    }

    void InitializationDone()
    {
      this.IsInitialized = true;
      this.OnModelUpdate();
    }

    public Boolean IsDefaultLocation { get; set; }

    internal void SetAsDefaultLocation()
    {
      this.IsDefaultLocation = true;
    }
  }
}
