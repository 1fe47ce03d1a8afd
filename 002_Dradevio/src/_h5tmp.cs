namespace Dradevio {
public class ReturnMessage { public int errorCode; public System.Collections.Generic.List<string> errorMessage; }
}
