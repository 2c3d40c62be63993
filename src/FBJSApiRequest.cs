/*
 * Carries one request's id, path, parameters and callback, plus a done flag and the answer as JSON
 * text and as a Hashtable.
 */
using System;
using System.Collections;

public class FBJSApiRequest
{
    public string id;
    public string path;
    public object parameters;
    public Action<FBJSApiRequest> callback;

    public bool isDone;
    public string answerJSON;
    public Hashtable answer;
}
