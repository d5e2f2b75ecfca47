using System.Collections;
using UnityEngine;
using System;

#region Manual

/// <summary>
/// A coroutine returns before the method has finished executing,
/// but provides you with access to its return value.
///
/// Next time 'yield return' is called, it will automatically be executed
/// if it has completed, and good to read from.
/// Contrary to standard unity coroutines this will ignore 'yield return null' or 'yield break'
/// And return its expected type T only.
///
/// If execution failed with an exception, it will be re-thrown when 'Result' is access
/// and 'yield return' will finish execution with what the value of property 'Result' was prior to the exception.
///
/// </summary>

#endregion
public static class MonoBehaviourExtensions
{
    /// <summary>
    /// Starts a new Coroutine<T>
    /// </summary>
    /// <param name="method">IEnumerator that does not 'yield return [non T values]' or 'yield break;' </param>
    /// <typeparam name="T">Expected type returned by the coroutine</typeparam>
    /// <returns>A new 'Coroutine'</returns>
    public static Coroutine<T> StartCoroutine<T>(this MonoBehaviour behaviour, IEnumerator method)
    {
        return new Coroutine<T>(behaviour, method);
    }

    /// <summary>
    /// Creates a Coroutine but doesn't start it.
    /// </summary>
    /// <param name="method">IEnumerator that does not 'yield return [non T values]' or 'yield break;' </param>
    /// <typeparam name="T">Expected type returned by the coroutine</typeparam>
    /// <returns>A new 'Coroutine'</returns>
    public static Coroutine<T> CreateCoroutine<T>(this MonoBehaviour behaviour, IEnumerator method)
    {
        return new Coroutine<T>(behaviour, method, false);
    }
}

/// <summary>
/// Wraps a Unity coroutine so the last value of exact type T it yielded can be read back, and lets
/// it be paused or exited.
/// </summary>
public class Coroutine<T>
{
    /// <summary>
    /// The result returned by the IEnumerator method that was past into the constructor.
    /// </summary>
    public T Result
    {
        get
        {
            if (exception != null)
            {
                throw exception;
            }
            return result;
        }
    }

    /// <summary>
    /// Is the coroutine running (not paused)
    /// </summary>
    public bool IsRunning { get; private set; }

    /// <summary>
    /// Has the coroutine ended.
    /// </summary>
    public bool HasEnded { get; private set; }

    /// <summary>
    /// Starts a new Coroutine<T> using a MonoBehaviour static method.
    /// Calls 'run' immediately.
    /// </summary>
    /// <param name="method">IEnumerator that does not 'yield return [non T values]' or 'yield break;' </param>
    /// <typeparam name="T">Expected type returned by the coroutine</typeparam>
    /// <returns>A new  Coroutine<T></returns>
    public static Coroutine<T> Start(MonoBehaviour behaviour, IEnumerator method)
    {
        return new Coroutine<T>(behaviour, method);
    }

    /// <summary>
    /// Creates a new Coroutine<T> using a MonoBehaviour static method.
    /// Use 'run' to start the coroutine.
    /// </summary>
    /// <param name="method">IEnumerator that does not 'yield return [non T values]' or 'yield break;' </param>
    /// <typeparam name="T">Expected type returned by the coroutine</typeparam>
    /// <returns>A new Coroutine<T></returns>
    public static Coroutine<T> Create(MonoBehaviour behaviour, IEnumerator method)
    {
        return new Coroutine<T>(behaviour, method, false);
    }

    /// <summary>
    /// Creates a new Coroutine<T>.
    /// </summary>
    /// <param name="method">IEnumerator that does not 'yield return [non T values]' or 'yield break;' </param>
    /// <typeparam name="T">Expected type returned by the coroutine</typeparam>
    /// <returns>A new Coroutine<T></returns>
    public Coroutine(MonoBehaviour behaviour, IEnumerator method, bool start = true)
    {
        this.behaviour = behaviour;
        this.method = method;
        if (start)
        {
            // Starts right away through the behaviour, which must be active to start a coroutine.
            Run();
        }
    }
    /// <summary>
    /// Starts or restarts the coroutine. Pauses are applied automatically.
    /// </summary>
    public void Run()
    {
        // Once finished, failed or exited, an instance can't be run again.
        if (HasEnded) { throw new Exception("This coroutine has already completed or exited. To run the same coroutine again use a new Coroutine<T>."); }
        // Only the first Run starts the Unity coroutine; later calls just resume after Pause.
        if (!hasRun)
        {
            hasRun = true;
            // Unity runs internalRun up to its first yield inside this call, so the wrapped method
            // starts stepping immediately.
            coroutine = behaviour.StartCoroutine(internalRun(method));
        }
        IsRunning = true;
    }

    /// <summary>
    /// Pauses the coroutine without restarting it.
    /// </summary>
    public void Pause()
    {
        if (HasEnded) { throw new Exception("This coroutine has already completed or exited. To run the same coroutine again use a new Coroutine<T>."); }
        // Pause only holds at yields that aren't T; steps yielding T keep running.
        IsRunning = false;
    }

    /// <summary>
    /// Exits the coroutine.
    /// </summary>
    public void Exit()
    {
        // The Unity coroutine isn't stopped here; internalRun stops after its next yield, once it
        // sees HasEnded.
        IsRunning = false;
        HasEnded = true;
    }

    /// <summary>
    /// Waits for the coroutine to be exited.
    /// Use 'yield return Wait()' to wait for the coroutine to be exited without accessing 'Result'.
    /// </summary>
    /// <returns></returns>
    public Coroutine Wait()
    {
        // Null until Run has been called; yielding null only waits one frame.
        return coroutine;
    }

    private IEnumerator internalRun(IEnumerator method)
    {
        result = default(T);
        exception = null;

        // Loop until this coroutine has ended or exited.
        do
        {
            bool hasResult;
            object current;
            try
            {
                // Step past to the next 'yield return' statement in 'method'.
                hasResult = method.MoveNext();

                // Bail out of this coroutine if the method has ran to the end.
                if (!hasResult)
                {
                    Exit();
                    // Ending normally leaves result at the last T value yielded.
                    yield break;
                }
            }
            catch (Exception ex)
            {
                // Method has failed due to an exception
                exception = ex;
                // The exception is stored, not thrown, so the Unity coroutine ends and Result
                // rethrows it.
                Exit();
                yield break;
            }

            current = method.Current;
            // Exact type match only: null and subclasses of T are not stored as results.
            if (current != null && current.GetType() == typeof(T))
            {
                // Store the result in a property
                result = (T)current;
            }
            else
            {
                // Continue waiting unless coroutine.pause was called
                while (!IsRunning && !HasEnded)
                {
                    // Waits a frame at a time while paused, before handing the yield on to Unity.
                    yield return null;
                }
            }

            // Return from yield return multiple and flatten nested ienumerators.
            yield return method.Current;

        } while (!HasEnded);

        yield break;
    }

    // Result from the 'yield return' call in 'method'
    T result;

    // Used to report error messages
    Exception exception;

    // Handle of the started Unity coroutine, returned by 'Wait'
    Coroutine coroutine;

    // Used to invoke 'run'
    MonoBehaviour behaviour;

    /// <summary>
    /// Stops repeated Run calls from starting a second Unity coroutine.
    /// </summary>
    bool hasRun;

    // The method executed by this coroutine
    IEnumerator method;
}
