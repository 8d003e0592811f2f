using System;
using System.Drawing;
using System.Threading;
using System.Collections.Generic;
using System.IO.Ports;

using GameEx;

namespace GameEx
{
  class LEDAttract
  {
      /// <summary>
      /// Milliseconds DemoTimer waits between LED steps: 20 ms gives about 50 steps a second.
      /// </summary>
      const int LWAX_DURATION = 20;
      /// <summary>
      /// Stored as uint in AttractArray and cast back when chosen.
      /// </summary>
      enum AttractMode : uint { LWAX = 0, Demo = 1, Audio = 2, Plasma = 3 };

      AttractMode AttractPos = new AttractMode();

      int DemoLight = 0;
      int DemoDevice = 0;
      /// <summary>
      /// Counts down from 49 to 1 and wraps back to 49, so zero intensity is never sent.
      /// </summary>
      int DemoIntensity = 49;
      BeatDetection BeatDetection = null;
      Thread AttractThread = null;
      Thread DemoThread = null;
      Thread AudioThread = null;
      Thread PlasmaThread = null;
      /// <summary>
      /// Built from the settings in the constructor and SetOptions; when empty, StartAttractRandom
      /// starts nothing.
      /// </summary>
      List<uint> AttractArray = new List<uint>();

      /// <summary>
      /// plasma
      /// </summary>
      Color[] PlasmaColor = new Color[32];
      PlasmaEffect PlasmaEffect = new PlasmaEffect();

      //
      // COnstructor
      //
      public LEDAttract()
      {
          // Setup Attract Array
          if (Settings.AttractMode.LWAXAttract)
          {
              AttractArray.Add((uint)AttractMode.LWAX);
          }

          if (Settings.AttractMode.DemoAttract)
          {
              AttractArray.Add((uint)AttractMode.Demo);
          }

          if (Settings.AttractMode.AudioAttract)
          {
              AttractArray.Add((uint)AttractMode.Audio);
          }

          if (Settings.AttractMode.PlasmaAttract)
          {
              AttractArray.Add((uint)AttractMode.Plasma);
          }
      } 

      /// <summary>
      /// SetOptions
      /// </summary>
      public void SetOptions()
      {
          // Setup Attract Array
          AttractArray.Clear();

          if (Settings.AttractMode.LWAXAttract)
          {
              AttractArray.Add((uint)AttractMode.LWAX);
          }

          if (Settings.AttractMode.DemoAttract)
          {
              AttractArray.Add((uint)AttractMode.Demo);
          }

          if (Settings.AttractMode.AudioAttract)
          {
              AttractArray.Add((uint)AttractMode.Audio);
          }

          if (Settings.AttractMode.PlasmaAttract)
          {
              AttractArray.Add((uint)AttractMode.Plasma);
          }

      }

      //
      // Demo Timer
      //
      protected void DemoTimer()
      {
          // Stop methods end this loop with Thread.Abort; the catch absorbs the abort and any
          // device error, and the thread ends.
          try
          {
              // Defaults
              while (true)
              {
                  // New arrays each step, so only the current LED's bit is set; four bytes cover
                  // 32 outputs.
                  byte[] deviceBytes = new byte[4];
                  deviceBytes.Initialize();
                  byte[] intensityBytes = new byte[32];
                  intensityBytes.Initialize();

                  // Check If All LEDs On
                  if (DemoLight > 31)
                  {
                      // Turn LEDs Off
                      Global.LEDWiz.SetLEDState(DemoDevice, 0, 0, 0, 0, 1);

                      // Reset To First LED
                      DemoLight = 0;

                      // Go To Next Device
                      DemoDevice++;

                      // Check For X Devices
                      if (DemoDevice >= Global.LEDWiz.NumDevices)
                      {
                          // Reset To First Device
                          DemoDevice = 0;

                          // Start At First LED
                          DemoLight = 0;
                      }

                      // Alter Intensity
                      DemoIntensity--;
                      // Intensity drops by one each time a device finishes its 32 LEDs.
                      if (DemoIntensity == 0)
                      {
                          DemoIntensity = 49;
                      }
                  }

                  // Byte and bit of the current LED: DemoLight 13 gives byte 1, bit 5, so
                  // deviceBytes[1] becomes 0x20.
                  int deviceByte = DemoLight / 8;
                  deviceBytes[deviceByte] |= (byte)(1 << (DemoLight - deviceByte * 8));
                  for (int i = 0; i < 32; i++)
                      intensityBytes[i] = (byte)DemoIntensity;

                  // Intensity is sent before the state so the LED lights at the new level.
                  Global.LEDWiz.SetLEDIntensity(DemoDevice, intensityBytes);
                  Global.LEDWiz.SetLEDState(DemoDevice, deviceBytes[0], deviceBytes[1], deviceBytes[2], deviceBytes[3], 1);
                  DemoLight++;


                  // Sleep For x
                  Thread.Sleep(LWAX_DURATION);
              }
          }
          catch
          {
              // Do Nothing
          }
      }



      //
      // Palsma Timer
      //
      protected void PlasmaTimer()
      {
          // The abort from StopPlasma is absorbed here and the thread ends.
          try
          {
              // Defaults
              while (true)
              {
                  // Plasma
                  PlasmaEffect.Pattern(PlasmaColor, 4, 8);

                  // Update the cabinet
                  Global.LEDFunctions.SetLEDIntensityPlasma(PlasmaColor);

                  // Sleep For x
                  Thread.Sleep(200);
              }
          }
          catch
          {
              // Do Nothing
          }
      }

      //
      // Audio Timer
      //
      protected void AudioTimer()
      {
          try
          {
              // Defaults
              while (true)
              {
                  // Update Light Value
                  if (BeatDetection != null)
                  {
                      // Current beat as a share of the maximum, scaled by 100.
                      int value = (int)((BeatDetection.BeatValue / BeatDetection.BeatMaximum) * 100);

                      // Set LED Intensity
                      Global.LEDFunctions.SetLEDIntensityAudio(value, BeatDetection.BeatColor);
                  }

                  // Sleep For x
                  Thread.Sleep(32);
              }
          }
          catch
          {
              // Do Nothing
          }
      }

      //
      // Attract Timer
      //
      private void AttractTimer()
      {
          // The abort from StopAttractRandom is absorbed here and the thread ends.
          try
          {
              // Defaults
              while (true)
              {
                  // Turn Off Mode
                  switch (AttractPos)
                  {
                      // The running mode is stopped before a new one is drawn; each Stop clears
                      // its thread, so the chosen mode can start again even if it is the same one.
                      case AttractMode.LWAX:
                          Global.LEDAnim.StopLWAX();
                          break;

                      case AttractMode.Demo:
                          // Stop Demo
                          StopDemo();
                          break;

                      case AttractMode.Audio:
                          // Stop Audio
                          StopAudio();
                          break;

                      case AttractMode.Plasma:
                          // Stop Plasma
                          StopPlasma();
                          break;
                  }

                  // Wait
                  Thread.Sleep(300);

                  // Choose An Attract Mode
                  int rndNum = Global.Random.Next(AttractArray.Count);
                  // Any enabled mode may be drawn, including the one just stopped.
                  AttractPos = (AttractMode)AttractArray[rndNum];

                  switch (AttractPos)
                  {
                      case AttractMode.LWAX:
                          Global.LEDAnim.PlayLWAXAll();
                          break;

                      case AttractMode.Demo:
                          StartDemo();
                          break;

                      case AttractMode.Audio:
                          // Start Audio
                          StartAudio();
                          break;

                      case AttractMode.Plasma:
                          // Start Plasma
                          StartPlasma();
                          break;
                  }
                  // ChangeAttract is in seconds: 30 gives 30000 ms between changes.
                  Thread.Sleep((Settings.AttractMode.ChangeAttract * 1000));
              }                
          }
          catch
          {
              // Do Nothing
          }
      }


      //
      // Start Random Attract Mode
      //
      public void StartAttractRandom()
      {
          // With no modes enabled no thread is created; StopAttractRandom still works because each
          // Stop is skipped when its thread is null.
          if (AttractArray.Count == 0)
              return;

          // Choose An Attract Mode
          int rndNum = Global.Random.Next(AttractArray.Count);
          AttractPos = (AttractMode)AttractArray[rndNum];

          switch (AttractPos)
          {
              case AttractMode.LWAX:
                  Global.LEDAnim.PlayLWAXAll();
                  break;

              case AttractMode.Demo:
                  StartDemo();
                  break;

              case AttractMode.Audio:
                  StartAudio();
                  break;

              case AttractMode.Plasma:
                  StartPlasma();
                  break;
           }

          // Start The Attract Timer      
          AttractThread = new Thread(new ThreadStart(this.AttractTimer));
          AttractThread.Start();
      }

      /// <summary>
      /// StopAttractRandom
      /// </summary>
      public void StopAttractRandom()
      {
          // Stop Thread
          if (AttractThread != null)
          {
              // The timer thread is stopped first so it cannot start another mode after the stop
              // calls below.
              if (AttractThread.IsAlive)
                  AttractThread.Abort();

              AttractThread=null;
          }           

          // Stop Attract Mode LEDs
          Global.LEDAnim.StopLWAX();
          // All modes are stopped whichever one ran; each is skipped when it has no thread.
          StopDemo();
          StopPlasma();
          StopAudio();
      }

      /// <summary>
      /// StartDemo
      /// Start The Demo Timer
      /// </summary>
      private void StartDemo()
      {
          // If We Are Already Running Abort
          if (DemoThread != null)
              return;

          // Start returns early while a thread is stored, so StopDemo must clear it before the
          // demo can restart.
          DemoThread = new Thread(new ThreadStart(this.DemoTimer));
          DemoThread.Start();
      }

      /// <summary>
      /// StopDemo
      /// Stop The Demo
      /// </summary>
      private void StopDemo()
      {
          // Stop the DemoTimer
          if (DemoThread != null)
          {
              if (DemoThread.IsAlive)
                  DemoThread.Abort();

              DemoThread = null;
          }
      }

      /// <summary>
      /// StartAudio
      /// Start The Audio Timer
      /// </summary>
      private void StartAudio()
      {
          // If We Are Already Running Abort
          if (AudioThread != null)
              return;

          // Turn On All LEDs
          Global.LEDWiz.SetLEDStateAll(true);
          // All outputs on both devices are switched on so intensity alone sets the brightness.
          Global.PACDrive.SetLEDStateAll(true);

          // Destroy BeatDetection if it exists
          if (BeatDetection != null)
          {
              // A leftover detector is disposed before a new capture starts.
              BeatDetection.Dispose();
              BeatDetection = null;
          }

          // Create The Beat Detection Object
          BeatDetection = new BeatDetection();
          BeatDetection.StartDirectSoundCapture();

          AudioThread = new Thread(new ThreadStart(this.AudioTimer));
          AudioThread.Start();
      }

      /// <summary>
      /// StopAudio
      /// Stop The AudioTimer
      /// </summary>
      private void StopAudio()
      {
          // Stop the AudioTimer
          if (AudioThread != null)
          {
              // The timer is stopped before the detector is disposed so it is not read after
              // disposal.
              if (AudioThread.IsAlive)
                  AudioThread.Abort();

              AudioThread = null;
          }
          
          // Destroy BeatDetection if it exists
          if (BeatDetection != null)
          {
              BeatDetection.Dispose();
              BeatDetection = null;
          }
      }

      /// <summary>
      /// StartPlasma
      /// Start The PlasmaTimer
      /// </summary>
      private void StartPlasma()
      {
          // If We Are Already Running Abort
          if (PlasmaThread != null)
              return;

          // Turn On All LEDs
          Global.LEDWiz.SetLEDStateAll(true);

          // Change The Palette
          PlasmaEffect.ChangePalette();

          // Only the LEDWiz outputs are switched on for plasma; the palette is changed on each
          // start.
          PlasmaThread = new Thread(new ThreadStart(this.PlasmaTimer));
          PlasmaThread.Start();
      }

      /// <summary>
      /// StopPlasma
      /// Stop The PlasmaTimer
      /// </summary>
      public void StopPlasma()     
      {
          // Stop the PlasmaTimer
          if (PlasmaThread != null)
          {
              if (PlasmaThread.IsAlive)
                  PlasmaThread.Abort();

              PlasmaThread = null;
          }
      }
  }
}
