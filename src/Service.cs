using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

[DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.1432")]
[DesignerCategory("code")]
[WebServiceBinding(Name = "ServiceSoap", Namespace = "http://www.norvevan.example/")]
public class Service : SoapHttpClientProtocol
{
  private SendOrPostCallback canLicenseOperationCompleted;
  private SendOrPostCallback canLicenseWebOperationCompleted;
  private SendOrPostCallback reportErrorOperationCompleted;
  private SendOrPostCallback getLicenseOperationCompleted;
  private SendOrPostCallback getLicenseWebOperationCompleted;

  public event canLicenseCompletedEventHandler canLicenseCompleted;
  public event canLicenseWebCompletedEventHandler canLicenseWebCompleted;
  public event reportErrorCompletedEventHandler reportErrorCompleted;
  public event getLicenseCompletedEventHandler getLicenseCompleted;
  public event getLicenseWebCompletedEventHandler getLicenseWebCompleted;

  public Service()
  {
    this.Url = "http://norvevan.example/ls/Service.asmx";
  }

  [SoapDocumentMethod("http://www.norvevan.example/canLicense", RequestNamespace = "http://www.norvevan.example/", ResponseNamespace = "http://www.norvevan.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
  public string canLicense(string login, string password, string product, char[] _systemInfo)
  {
    object[] results = this.Invoke("canLicense", new object[] { login, password, product, _systemInfo });
    return (string)results[0];
  }

  public IAsyncResult BegincanLicense(string login, string password, string product, char[] _systemInfo, AsyncCallback callback, object asyncState)
  {
    return this.BeginInvoke("canLicense", new object[] { login, password, product, _systemInfo }, callback, asyncState);
  }

  public string EndcanLicense(IAsyncResult asyncResult)
  {
    object[] results = this.EndInvoke(asyncResult);
    return (string)results[0];
  }

  public void canLicenseAsync(string login, string password, string product, char[] _systemInfo)
  {
    this.canLicenseAsync(login, password, product, _systemInfo, null);
  }

  public void canLicenseAsync(string login, string password, string product, char[] _systemInfo, object userState)
  {
    if (this.canLicenseOperationCompleted == null)
    {
      this.canLicenseOperationCompleted = new SendOrPostCallback(this.OncanLicenseOperationCompleted);
    }
    this.InvokeAsync("canLicense", new object[] { login, password, product, _systemInfo }, this.canLicenseOperationCompleted, userState);
  }

  private void OncanLicenseOperationCompleted(object arg)
  {
    InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
    canLicenseCompletedEventHandler handler = this.canLicenseCompleted;
    if (handler != null)
    {
      handler(this, new canLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
    }
  }

  [SoapDocumentMethod("http://www.norvevan.example/canLicenseWeb", RequestNamespace = "http://www.norvevan.example/", ResponseNamespace = "http://www.norvevan.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
  public string canLicenseWeb(string login, string password, string product, char[] _systemInfo)
  {
    object[] results = this.Invoke("canLicenseWeb", new object[] { login, password, product, _systemInfo });
    return (string)results[0];
  }

  public IAsyncResult BegincanLicenseWeb(string login, string password, string product, char[] _systemInfo, AsyncCallback callback, object asyncState)
  {
    return this.BeginInvoke("canLicenseWeb", new object[] { login, password, product, _systemInfo }, callback, asyncState);
  }

  public string EndcanLicenseWeb(IAsyncResult asyncResult)
  {
    object[] results = this.EndInvoke(asyncResult);
    return (string)results[0];
  }

  public void canLicenseWebAsync(string login, string password, string product, char[] _systemInfo)
  {
    this.canLicenseWebAsync(login, password, product, _systemInfo, null);
  }

  public void canLicenseWebAsync(string login, string password, string product, char[] _systemInfo, object userState)
  {
    if (this.canLicenseWebOperationCompleted == null)
    {
      this.canLicenseWebOperationCompleted = new SendOrPostCallback(this.OncanLicenseWebOperationCompleted);
    }
    this.InvokeAsync("canLicenseWeb", new object[] { login, password, product, _systemInfo }, this.canLicenseWebOperationCompleted, userState);
  }

  private void OncanLicenseWebOperationCompleted(object arg)
  {
    InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
    canLicenseWebCompletedEventHandler handler = this.canLicenseWebCompleted;
    if (handler != null)
    {
      handler(this, new canLicenseWebCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
    }
  }

  [SoapDocumentMethod("http://www.norvevan.example/reportError", RequestNamespace = "http://www.norvevan.example/", ResponseNamespace = "http://www.norvevan.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
  public void reportError(string error, string product)
  {
    this.Invoke("reportError", new object[] { error, product });
  }

  public IAsyncResult BeginreportError(string error, string product, AsyncCallback callback, object asyncState)
  {
    return this.BeginInvoke("reportError", new object[] { error, product }, callback, asyncState);
  }

  public void EndreportError(IAsyncResult asyncResult)
  {
    this.EndInvoke(asyncResult);
  }

  public void reportErrorAsync(string error, string product)
  {
    this.reportErrorAsync(error, product, null);
  }

  public void reportErrorAsync(string error, string product, object userState)
  {
    if (this.reportErrorOperationCompleted == null)
    {
      this.reportErrorOperationCompleted = new SendOrPostCallback(this.OnreportErrorOperationCompleted);
    }
    this.InvokeAsync("reportError", new object[] { error, product }, this.reportErrorOperationCompleted, userState);
  }

  private void OnreportErrorOperationCompleted(object arg)
  {
    InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
    reportErrorCompletedEventHandler handler = this.reportErrorCompleted;
    if (handler != null)
    {
      handler(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
    }
  }

  [SoapDocumentMethod("http://www.norvevan.example/getLicense", RequestNamespace = "http://www.norvevan.example/", ResponseNamespace = "http://www.norvevan.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
  public char[] getLicense(string login, string password, string product, char[] _systemInfo)
  {
    object[] results = this.Invoke("getLicense", new object[] { login, password, product, _systemInfo });
    return (char[])results[0];
  }

  public IAsyncResult BegingetLicense(string login, string password, string product, char[] _systemInfo, AsyncCallback callback, object asyncState)
  {
    return this.BeginInvoke("getLicense", new object[] { login, password, product, _systemInfo }, callback, asyncState);
  }

  public char[] EndgetLicense(IAsyncResult asyncResult)
  {
    object[] results = this.EndInvoke(asyncResult);
    return (char[])results[0];
  }

  public void getLicenseAsync(string login, string password, string product, char[] _systemInfo)
  {
    this.getLicenseAsync(login, password, product, _systemInfo, null);
  }

  public void getLicenseAsync(string login, string password, string product, char[] _systemInfo, object userState)
  {
    if (this.getLicenseOperationCompleted == null)
    {
      this.getLicenseOperationCompleted = new SendOrPostCallback(this.OngetLicenseOperationCompleted);
    }
    this.InvokeAsync("getLicense", new object[] { login, password, product, _systemInfo }, this.getLicenseOperationCompleted, userState);
  }

  private void OngetLicenseOperationCompleted(object arg)
  {
    InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
    getLicenseCompletedEventHandler handler = this.getLicenseCompleted;
    if (handler != null)
    {
      handler(this, new getLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
    }
  }

  [SoapDocumentMethod("http://www.norvevan.example/getLicenseWeb", RequestNamespace = "http://www.norvevan.example/", ResponseNamespace = "http://www.norvevan.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
  public char[] getLicenseWeb(string login, string password, string product, char[] _systemInfo)
  {
    object[] results = this.Invoke("getLicenseWeb", new object[] { login, password, product, _systemInfo });
    return (char[])results[0];
  }

  public IAsyncResult BegingetLicenseWeb(string login, string password, string product, char[] _systemInfo, AsyncCallback callback, object asyncState)
  {
    return this.BeginInvoke("getLicenseWeb", new object[] { login, password, product, _systemInfo }, callback, asyncState);
  }

  public char[] EndgetLicenseWeb(IAsyncResult asyncResult)
  {
    object[] results = this.EndInvoke(asyncResult);
    return (char[])results[0];
  }

  public void getLicenseWebAsync(string login, string password, string product, char[] _systemInfo)
  {
    this.getLicenseWebAsync(login, password, product, _systemInfo, null);
  }

  public void getLicenseWebAsync(string login, string password, string product, char[] _systemInfo, object userState)
  {
    if (this.getLicenseWebOperationCompleted == null)
    {
      this.getLicenseWebOperationCompleted = new SendOrPostCallback(this.OngetLicenseWebOperationCompleted);
    }
    this.InvokeAsync("getLicenseWeb", new object[] { login, password, product, _systemInfo }, this.getLicenseWebOperationCompleted, userState);
  }

  private void OngetLicenseWebOperationCompleted(object arg)
  {
    InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
    getLicenseWebCompletedEventHandler handler = this.getLicenseWebCompleted;
    if (handler != null)
    {
      handler(this, new getLicenseWebCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
    }
  }

  public new void CancelAsync(object userState)
  {
    base.CancelAsync(userState);
  }
}

[DesignerCategory("code")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.1432")]
[DebuggerStepThrough]
public class getLicenseCompletedEventArgs : AsyncCompletedEventArgs
{
  private object[] results;

  internal getLicenseCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
    : base(exception, cancelled, userState)
  {
    this.results = results;
  }

  public char[] Result
  {
    get
    {
      this.RaiseExceptionIfNecessary();
      return (char[])this.results[0];
    }
  }
}

public delegate void canLicenseCompletedEventHandler(object sender, canLicenseCompletedEventArgs e);

public delegate void canLicenseWebCompletedEventHandler(object sender, canLicenseWebCompletedEventArgs e);

public delegate void reportErrorCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

public delegate void getLicenseCompletedEventHandler(object sender, getLicenseCompletedEventArgs e);

public delegate void getLicenseWebCompletedEventHandler(object sender, getLicenseWebCompletedEventArgs e);

[DesignerCategory("code")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.1432")]
[DebuggerStepThrough]
public class canLicenseCompletedEventArgs : AsyncCompletedEventArgs
{
  private object[] results;

  internal canLicenseCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
    : base(exception, cancelled, userState)
  {
    this.results = results;
  }

  public string Result
  {
    get
    {
      this.RaiseExceptionIfNecessary();
      return (string)this.results[0];
    }
  }
}

[DesignerCategory("code")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.1432")]
[DebuggerStepThrough]
public class canLicenseWebCompletedEventArgs : AsyncCompletedEventArgs
{
  private object[] results;

  internal canLicenseWebCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
    : base(exception, cancelled, userState)
  {
    this.results = results;
  }

  public string Result
  {
    get
    {
      this.RaiseExceptionIfNecessary();
      return (string)this.results[0];
    }
  }
}

[DesignerCategory("code")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.1432")]
[DebuggerStepThrough]
public class getLicenseWebCompletedEventArgs : AsyncCompletedEventArgs
{
  private object[] results;

  internal getLicenseWebCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
    : base(exception, cancelled, userState)
  {
    this.results = results;
  }

  public char[] Result
  {
    get
    {
      this.RaiseExceptionIfNecessary();
      return (char[])this.results[0];
    }
  }
}
