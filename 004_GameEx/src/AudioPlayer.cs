/*
 * Loads a local audio file into an AudioClip inside the constructor, using
 * UnityWebRequestMultimedia and a polling loop, then attaches a new AudioSource to the object
 * named "Main Camera" to play it. Three public flags carry the state: HasFailed is set by any
 * failed step, IsLoaded only after every step succeeds, and PlayRequested after a successful Play.
 * Stop, IsPlaying and Unload check these flags before they touch audioSource, which stays null
 * when loading stopped early.
 */
using System;
using System.IO;

using UnityEngine;
using UnityEngine.Networking;

public sealed class AudioPlayer : MonoBehaviour
{
 private AudioSource audioSource;
 public bool PlayRequested;
 public bool IsLoaded;
 public bool HasFailed;
 /// <summary>
 /// Each validation failure sets HasFailed and returns before IsLoaded is set, so callers check
 /// both flags after construction.
 /// </summary>
 public AudioPlayer(string path, bool loop)
 {
  string text = default;
  this.audioSource = null;
  if (path == null)
  {
   this.HasFailed = true;
   return;
  }
  if (path.Length < 1)
  {
   this.HasFailed = true;
   return;
  }
  // Backslashes become forward slashes before File.Exists and the Uri are built, e.g. "C:\a\b.ogg"
  // becomes "C:/a/b.ogg".
  path = path.Replace("\\", "/");
  try
  {
   if (!File.Exists(path))
   {
    this.HasFailed = true;
    return;
   }
  }
  catch (Exception ex)
  {
   ErrorLog.a(ex);
   this.HasFailed = true;
   ErrorLog.a();
   return;
  }
  Uri uri;
  try
  {
   uri = new Uri(path);
  }
  catch (Exception ex)
  {
   ErrorLog.a(ex);
   this.HasFailed = true;
   ErrorLog.a();
   return;
  }
  try
  {
   // If this throws, text keeps its null default and the switch below takes the default case.
   text = PathUtil.a(PathUtil.cug(Path.GetExtension(path)), ".", "");
  }
  catch (Exception ex)
  {
   ErrorLog.a(ex);
   ErrorLog.a();
  }
  AudioType audioType;
  // Unrecognised or missing extensions are requested as MPEG, e.g. ".flac" is requested as MPEG.
  switch (text)
  {
   case "wav":
    audioType = AudioType.WAV;
    break;
   case "mp3":
   case "mp2":
    audioType = AudioType.MPEG;
    break;
   case "ogg":
    audioType = AudioType.OGGVORBIS;
    break;
   case "m4a":
    audioType = AudioType.ACC;
    break;
   case "aif":
   case "aiff":
    audioType = AudioType.AIFF;
    break;
   default:
    audioType = AudioType.MPEG;
    break;
  }
  UnityWebRequest unityWebRequest = UnityWebRequestMultimedia.GetAudioClip(uri, audioType);
  try
  {
   unityWebRequest.SendWebRequest();
   // The constructor does not return until the request is done or reports a network error.
   while (!unityWebRequest.isDone & !unityWebRequest.isNetworkError)
   {
    WaitForSeconds waitForSeconds = new WaitForSeconds(0.01f);
   }
   if (unityWebRequest.isNetworkError)
   {
    this.HasFailed = true;
    try
    {
     unityWebRequest.Dispose();
     unityWebRequest = null;
    }
    catch (Exception disposeEx)
    {
     ErrorLog.a(disposeEx);
     ErrorLog.a();
    }
    return;
   }
   if (this.audioSource == null)
   {
    // If no object has that name, gameObject is null, AddComponent throws, and the outer catch
    // sets HasFailed.
    GameObject gameObject = GameObject.Find("Main Camera");
    this.audioSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
   }
   this.audioSource.clip = DownloadHandlerAudioClip.GetContent(unityWebRequest);
   try
   {
    unityWebRequest.Dispose();
    unityWebRequest = null;
   }
   catch (Exception disposeEx)
   {
    ErrorLog.a(disposeEx);
    ErrorLog.a();
   }
  }
  catch (Exception ex)
  {
   ErrorLog.a(ex);
   this.HasFailed = true;
   try
   {
    unityWebRequest.Dispose();
    unityWebRequest = null;
   }
   catch (Exception disposeEx)
   {
    ErrorLog.a(disposeEx);
    ErrorLog.a();
   }
   ErrorLog.a();
   return;
  }
  // Reached only on success, so IsLoaded being true implies audioSource is non-null.
  this.audioSource.loop = loop;
  this.IsLoaded = true;
 }
 public void Stop()
 {
  // Stop does nothing unless the clip is loaded, Play has succeeded, and nothing has failed.
  if (!(!this.IsLoaded | !this.PlayRequested | this.HasFailed))
  {
   this.audioSource.Stop();
   this.PlayRequested = false;
  }
 }
 public void Play()
 {
  // An exception from Play sets HasFailed, and every later Play call is then skipped.
  if (!this.HasFailed && !this.IsPlaying())
  {
   try
   {
    this.audioSource.Play();
    this.PlayRequested = true;
   }
   catch (Exception ex)
   {
    ErrorLog.a(ex);
    this.HasFailed = true;
    ErrorLog.a();
   }
  }
 }
 public bool IsPlaying()
 {
  bool result;
  // The flags are combined first and && short-circuits, so audioSource.isPlaying is read only when
  // all three flags allow it.
  if (this.PlayRequested & !this.HasFailed & this.IsLoaded && this.audioSource.isPlaying)
  {
   result = true;
  }
  else
  {
   result = false;
  }
  return result;
 }
 public void Unload()
 {
  if (this.IsLoaded & this.PlayRequested & !this.HasFailed)
  {
   this.Stop();
  }
  if (this.audioSource != null)
  {
   try
   {
    // The clip is captured before its AudioSource is destroyed, so it can still be destroyed
    // afterwards.
    AudioClip clip = this.audioSource.clip;
    UnityEngine.Object.DestroyImmediate(this.audioSource);
    if (clip != null)
    {
     UnityEngine.Object.Destroy(clip);
    }
   }
   catch (Exception ex)
   {
    ErrorLog.a(ex);
    ErrorLog.a();
   }
   // Cleared even when destruction throws, so a second Unload skips this block.
   this.audioSource = null;
  }
 }
}
