/// <summary>
/// Implementers get an object, an integer operation code and an HTTP status code through Request.
/// </summary>
public interface WebServiceInterface
{

    void Request(object myobject, int operation, int HTTP_StatusCode);

}
