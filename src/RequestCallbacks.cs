/*
 * Callback for a request result: response text, request name and an integer id passed back to the
 * caller.
 */
using UnityEngine;

public delegate void RequestCallback(string str, string request_name, int wait_for_this_random_id);
