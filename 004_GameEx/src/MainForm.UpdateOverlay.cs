public partial class MainForm : global::System.Windows.Forms.Form
{
    private void UpdateOverlay()
	{
		// zi is never reassigned, so every (zi || ...) and (... | zi) term in the draw conditions
		// below is always true.
		bool zi = true;
		// Making ao negative fails the ao < 0 test in the next gate, so nothing more happens on
		// any call while ScrollState.w is below 1.
		if (global::ScrollState.w < (double)1)
		{
			global::BrowseState.ao = - 8;
		}
		// Work continues only when ao equals ay and both are non-negative, the compare of aq with
		// ap is nonzero, rm and ConfigParser.o are false, and AudioController.c.ag() returns true.
		if (global::BrowseState.ao == global::BrowseState.ay && global::StringCompare.a(global::BrowseState.aq, global::BrowseState.ap, false) != 0 && !(global::BrowseState.ao < 0 | global::BrowseState.ay < 0) && !global::AppState.rm && global::AudioController.c.ag() && !global::ConfigParser.o)
		{
			if (!(global::CollectionState.f && global::AppState.pd && global::GameList.t[global::AppState.te].k))
			{
				if (global::AppState.te != 1005 || !global::AppState.pd)
				{
					if (global::AppState.te != 410 || !global::AppState.pd)
					{
						if (global::AppState.te != 40 || !global::AppState.pd)
						{
							if (global::AppState.te != 2013)
							{
								// Inside these nested guards the flag test and the te/pd tests
								// repeated in the condition below are already false, so only this
								// "upnppicture" match can cause the early return.
								bool isUpnpPicture = global::StringCompare.a(global::GameList.i[global::AppState.oq].p, "upnppicture", false) == 0;
								bool isFlagged;
								if (global::CollectionState.f && global::AppState.pd)
								{
									isFlagged = global::GameList.t[global::AppState.te].k;
								}
								else
								{
									isFlagged = false;
								}
								if (isUpnpPicture | isFlagged || (global::AppState.te == 410 && global::AppState.pd || (global::AppState.te == 1005 && global::AppState.pd || (global::AppState.te == 40 && global::AppState.pd || global::AppState.te == 2013))))
								{
									// kd is set to 255 and the method returns without drawing.
									global::AppState.kd = 255;
									return;
								}
								// q is the key for the current state; axz holds the last key whose
								// setup succeeded, and aya is updated with it.
								string q = global::StringUtil.aj(global::BrowseState.cu);
								// Setup runs only when q differs from both axz and aya, which are
								// set together only after a successful setup, so a failed setup is
								// tried again on the next call.
								if (global::StringCompare.a(q, axz, false) != 0)
								{
									if (global::StringCompare.a(aya, q, false) != 0)
									{
										// A new key resets the state: clearing aye and ayf to
										// default forces the rectangles to be rebuilt on the first
										// draw, and ayb starts from kd.
										ayc = false;
										aye = default;
										ayf = default;
										ayb = global::AppState.kd;
										// If either au or az is false, the starting level is 255
										// instead of kd.
										if (!global::BrowseState.au | !global::BrowseState.az)
										{
											ayb = 255;
										}
										// ayd selects the pair: 0 uses eg/eh under the cbn lock,
										// and any other value uses ej/ek under the c lock.
										ayd = global::AppState.qe;
										if (ayd == 0)
										{
											object cbn = global::DisplayConfig.cbn;
											bool num = false;
											try
											{
												// Monitor.Enter sets num only once the lock is
												// actually taken, so the finally block releases only
												// a lock that is held.
												global::System.Threading.Monitor.Enter(cbn, ref num);
												// Both objects and their cnl must exist, the first
												// cnl.a() must be positive, both must have equal a()
												// and b(), and both aa() results must be non-null
												// and not disposed, with cnl.d false on each. Only
												// then is bk called and ayc set.
												if (global::DisplayConfig.eg != null && global::DisplayConfig.eg.cnl != null && global::DisplayConfig.eg.cnl.a() > 0 && global::DisplayConfig.eh != null && global::DisplayConfig.eh.cnl != null && global::DisplayConfig.eh.cnl.a() == global::DisplayConfig.eg.cnl.a() && global::DisplayConfig.eh.cnl.b() == global::DisplayConfig.eg.cnl.b() && global::DisplayConfig.eg.aa() != null && global::DisplayConfig.eh.aa() != null && !global::DisplayConfig.eg.aa().IsDisposed && !global::DisplayConfig.eh.aa().IsDisposed && !global::DisplayConfig.eh.cnl.d && !global::DisplayConfig.eg.cnl.d)
												{
													ayc = true;
													global::AudioController.c.bk(global::DisplayConfig.eg, global::DisplayConfig.eh);
												}
											}
											finally
											{
												if (num)
												{
													global::System.Threading.Monitor.Exit(cbn);
												}
											}
										}
										else
										{
											object c = global::DisplayConfig.c;
											bool num2 = false;
											try
											{
												global::System.Threading.Monitor.Enter(c, ref num2);
												if (global::DisplayConfig.ej != null && global::DisplayConfig.ej.cnl != null && global::DisplayConfig.ej.cnl.a() > 0 && global::DisplayConfig.ek != null && global::DisplayConfig.ek.cnl != null && global::DisplayConfig.ek.cnl.a() == global::DisplayConfig.ej.cnl.a() && global::DisplayConfig.ek.cnl.b() == global::DisplayConfig.ej.cnl.b() && global::DisplayConfig.ej.aa() != null && global::DisplayConfig.ek.aa() != null && !global::DisplayConfig.ej.aa().IsDisposed && !global::DisplayConfig.ek.aa().IsDisposed && !global::DisplayConfig.ek.cnl.d && !global::DisplayConfig.ej.cnl.d)
												{
													ayc = true;
													global::AudioController.c.bk(global::DisplayConfig.ej, global::DisplayConfig.ek);
												}
											}
											finally
											{
												if (num2)
												{
													global::System.Threading.Monitor.Exit(c);
												}
											}
										}
									}
									if (ayc)
									{
										aya = q;
										axz = q;
									}
								}
								ayi = global::ScrollState.aa;
								// Drawing proceeds only after a successful setup for the current
								// key.
								if (global::StringCompare.a(q, axz, false) == 0 && ayc)
								{
									// The em or en flag, depending on ayd, decides whether c.an(0)
									// is applied for the duration of the draw.
									bool flag = false;
									if (ayd == 1)
									{
										if (global::DisplayConfig.em)
										{
											flag = true;
										}
									}
									else if (global::DisplayConfig.en)
									{
										flag = true;
									}
									// The value from ak() is saved so it can be passed back to
									// an() after the draw.
									int num4 = global::AudioController.c.ak();
									if (flag & global::AppState.fw)
									{
										global::AudioController.c.an(0);
									}
									// Any exception from the drawing block is swallowed, so the
									// an(num4) restore below still runs.
									try
									{
										if (!global::AppState.sn)
										{
											if (ayd == 1)
											{
												// With ayd equal to 1, the ek path requires ba and
												// av false, ao equal to ay, au equal to az unless lz
												// is set, a positive x size, ao equal to te unless
												// lz is set, and w exactly 1 unless lz is set.
												if (!global::BrowseState.ba & !global::BrowseState.av && global::BrowseState.ao == global::BrowseState.ay && (global::BrowseState.au == global::BrowseState.az || global::AppState.lz) && (global::BrowseState.x.Width > 0f && global::BrowseState.x.Height > 0f) && (zi || (global::BrowseState.x.Height == global::BrowseState.z.Height && global::BrowseState.x.Width == global::BrowseState.z.Width || global::BrowseState.au && global::BrowseState.az)) && (global::BrowseState.ao == global::AppState.te || global::AppState.lz) && (global::BrowseState.ar | zi) && (global::ScrollState.w == (double)1 || global::AppState.lz))
												{
													// ayb > 0 ends the effect: once the level has
													// dropped to zero or below, no more draws occur for
													// this key.
													if (ayb > 0 && global::DisplayConfig.ek != null)
													{
														object c2 = global::DisplayConfig.c;
														bool num5 = false;
														try
														{
															global::System.Threading.Monitor.Enter(c2, ref num5);
															if (global::DisplayConfig.ek != null && global::DisplayConfig.ej != null)
															{
																if (global::DisplayConfig.ek.cnq != null)
																{
																	// The rectangles are built only once per setup.
																	// Convert.ToInt32 rounds each float to the nearest
																	// integer, with ties going to the even number. The
																	// second rectangle comes from y when lz is set;
																	// otherwise it covers the full size reported by
																	// ek.cnl.
																	if ((aye == default(global::System.Drawing.Rectangle)) ? true : false)
																	{
																		aye = new global::System.Drawing.Rectangle(global::System.Convert.ToInt32(global::BrowseState.z.X), global::System.Convert.ToInt32(global::BrowseState.z.Y), global::System.Convert.ToInt32(global::BrowseState.z.Width), global::System.Convert.ToInt32(global::BrowseState.z.Height));
																		ayg = (global::AppState.lz ? new global::System.Drawing.Rectangle(global::System.Convert.ToInt32(global::BrowseState.y.X), global::System.Convert.ToInt32(global::BrowseState.y.Y), global::System.Convert.ToInt32(global::BrowseState.y.Width), global::System.Convert.ToInt32(global::BrowseState.y.Height)) : new global::System.Drawing.Rectangle(0, 0, global::DisplayConfig.ek.cnl.a(), global::DisplayConfig.ek.cnl.b()));
																	}
																}
																// m is still called if cnq is null, in which case
																// aye and ayg keep their default values.
																global::DisplayConfig.ek.m(aye, ayg, (byte)ayb);
															}
														}
														finally
														{
															if (num5)
															{
																global::System.Threading.Monitor.Exit(c2);
															}
														}
														// The level drops by 510 / ch per call. For example,
														// ch = 30 gives 17, so a level of 255 reaches 0
														// after 15 draws. The drop also happens when the
														// locked block drew nothing.
														ayb -= global::System.Convert.ToInt32(510.0 / global::AppState.ch);
													}
												}
											}
											else if (!global::BrowseState.ba & !global::BrowseState.av && global::BrowseState.ao == global::BrowseState.ay && (global::BrowseState.au == global::BrowseState.az || global::AppState.lz) && (global::BrowseState.z.Width > 0f && global::BrowseState.z.Height > 0f) && (zi || (global::BrowseState.x.Height == global::BrowseState.z.Height && global::BrowseState.x.Width == global::BrowseState.z.Width || global::BrowseState.au && global::BrowseState.az)) && (global::BrowseState.ay == global::AppState.te || global::AppState.lz) && (global::BrowseState.@as | zi) && (global::ScrollState.w == (double)1 || global::AppState.lz) && ayb > 0 && global::DisplayConfig.eh != null)
											{
												object cbn2 = global::DisplayConfig.cbn;
												bool num6 = false;
												try
												{
													global::System.Threading.Monitor.Enter(cbn2, ref num6);
													if (global::DisplayConfig.eh != null && global::DisplayConfig.eg != null && global::DisplayConfig.eh.cnq != null)
													{
														// The rectangles are rebuilt as in the ek path: the
														// first from x, the second from w when lz is set,
														// otherwise from the full size of eh.cnl.
														if ((ayf == default(global::System.Drawing.Rectangle)) ? true : false)
														{
															ayf = new global::System.Drawing.Rectangle(global::System.Convert.ToInt32(global::BrowseState.x.X), global::System.Convert.ToInt32(global::BrowseState.x.Y), global::System.Convert.ToInt32(global::BrowseState.x.Width), global::System.Convert.ToInt32(global::BrowseState.x.Height));
															ayh = (global::AppState.lz ? new global::System.Drawing.Rectangle(global::System.Convert.ToInt32(global::BrowseState.w.X), global::System.Convert.ToInt32(global::BrowseState.w.Y), global::System.Convert.ToInt32(global::BrowseState.w.Width), global::System.Convert.ToInt32(global::BrowseState.w.Height)) : new global::System.Drawing.Rectangle(0, 0, global::DisplayConfig.eh.cnl.a(), global::DisplayConfig.eh.cnl.b()));
														}
														global::DisplayConfig.eh.m(ayf, ayh, (byte)ayb);
													}
												}
												finally
												{
													if (num6)
													{
														global::System.Threading.Monitor.Exit(cbn2);
													}
												}
												// The level drops by the same 510 / ch step as in
												// the ek path.
												ayb -= global::System.Convert.ToInt32(510.0 / global::AppState.ch);
											}
										}
									}
									catch (global::System.Exception)
									{
									}
									// This reverses the an(0) applied before drawing, using the
									// value saved from ak().
									if (flag & global::AppState.fw)
									{
										global::AudioController.c.an(num4);
									}
								}
							}
						}
					}
				}
			}
		}
	}

}
