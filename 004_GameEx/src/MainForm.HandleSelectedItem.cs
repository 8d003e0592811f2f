public partial class MainForm : global::System.Windows.Forms.Form {
	/// <summary>
	/// Picks what to do with the entry GameList.i[AppState.oq] from AppState.te and that entry's
	/// fields, and returns whether a branch handled it. It returns false when te matches none of
	/// the tested groups. It also returns false when the last group's comparison of s with "[MAME]"
	/// returns zero.
	/// </summary>
	private bool HandleSelectedItem() {
		// handled stays false unless a branch sets it. The radio branch returns true directly;
		// every other branch sets handled and falls through to the single return at the end.
		bool handled = default;
		// itemPath is read from p once, before any branch rewrites the entry, so later uses of
		// itemPath keep the value the entry had on entry to the method.
		string itemPath = global::GameList.i[global::AppState.oq].p;
		// te 121, 2012 and 2013 share one path. An s of "1000" sends all three to iq with 121, so
		// te 2013 with s "1000" still calls iq(121, true, false, true). Every item in this group,
		// including those, ends with the method returning true.
		if (global::AppState.te == 121 || global::AppState.te == 2012 || global::AppState.te == 2013) {
			if (global::StringCompare.a(global::GameList.i[global::AppState.oq].s, "1000", false) == 0) {
				this.iq(121, true, false, true);
			}
			else {
				// NavigationHistory.a is called for every item except one whose four-character
				// key, built from d by StringUtil.au and aj, compares equal to ".pdf". mr is then
				// cleared before the type checks, and some branches set it to true again.
				if (global::StringCompare.a(global::StringUtil.aj(global::StringUtil.au(global::GameList.i[global::AppState.oq].d, 4)), ".pdf", false) != 0) {
					global::NavigationHistory.a(ref global::NavigationHistory.l);
				}
				global::AppState.mr = false;
				// The "dvd" test uses itemPath (p), not d. A match sets the same flag group as the
				// video cases below (nf 16, te 400, tk, tm, tn and mr false) with CategoryState.j
				// "DVD". The whole else branch, including the extension switch, is then skipped.
				if (global::StringCompare.a(itemPath, "dvd", false) == 0) {
					global::AppState.nf = 16;
					global::AppState.tk = false;
					global::AppState.te = 400;
					global::AppState.tm = false;
					global::AppState.tn = false;
					global::AppState.mr = false;
					global::CategoryState.j = "DVD";
				}
				else {
					// These three p checks are separate ifs, and the extension switch further down
					// runs after them for every non-dvd item. So an item whose p is a upnp kind
					// and whose d also ends in a listed extension goes through both.
					if (global::StringCompare.a(global::GameList.i[global::AppState.oq].p, "upnppicture", false) == 0) {
						this.re();
					}
					if (global::StringCompare.a(global::GameList.i[global::AppState.oq].p, "upnpvideo", false) == 0) {
						global::AppState.nf = 16;
						global::AppState.tk = false;
						// GameList.q.e takes the entry's p, which at this point compared equal to
						// "upnpvideo".
						global::GameList.q.e = global::GameList.i[global::AppState.oq].p;
						global::AppState.te = 400;
						global::AppState.tm = false;
						global::AppState.tn = false;
						global::AppState.mr = false;
						global::CategoryState.j = "VIDEO";
					}
					if (global::StringCompare.a(global::GameList.i[global::AppState.oq].p, "upnpaudio", false) == 0) {
						// When bhe is not 2, the item joins the existing arrays AlbumList.k and
						// AlbumList.b and te is left unchanged. The else branch for bhe 2 always
						// starts fresh arrays and also moves te to 600. The same two-way logic is
						// repeated for the audio keys in the switch below, so a change here needs
						// the same change there.
						if (this.bhe != 2) {
							this.f.Enabled = true;
							// bb is called on NavigationHistory.i, and gk is cleared, only when
							// NavigationHistory.i is nonzero.
							if (global::NavigationHistory.i != 0) {
								global::AudioHelper.bb(ref global::NavigationHistory.i);
								global::AppState.gk = 0;
							}
							int playMode = this.bhe;
							// Case 0 appends: when the slot at StringUtil.bl(k) is not empty, both
							// arrays are grown through ArrayHelper.a to a length two more than
							// bl's value (5 when bl gives 3), and ld is given DefaultStrings.ay.
							// Case 1 replaces both arrays with fresh one-slot arrays, so earlier
							// entries are dropped. A bhe other than 0, 1 or 2 skips the switch and
							// writes straight into the current arrays.
							switch (playMode) {
								case 0:
									if (global::StringCompare.a(global::AlbumList.k[global::StringUtil.bl(global::AlbumList.k)], "", false) != 0) {
										global::AlbumList.k = (string[])global::ArrayHelper.a(global::AlbumList.k, new string[global::StringUtil.bl(global::AlbumList.k) + 1 + 1]);
										global::AlbumList.b = (global::AlbumList.PlaylistEntry[])global::ArrayHelper.a(global::AlbumList.b, new global::AlbumList.PlaylistEntry[global::StringUtil.bl(global::AlbumList.b) + 1 + 1]);
										this.ld(global::Resources.DefaultStrings.ay);
									}
									// If bl gives 0 for k, both arrays are replaced with two-slot
									// arrays before the write below.
									if (global::StringUtil.bl(global::AlbumList.k) == 0) {
										global::AlbumList.k = new string[2];
										global::AlbumList.b = new global::AlbumList.PlaylistEntry[2];
									}
									break;
								case 1:
									global::AlbumList.k = new string[1];
									global::AlbumList.b = new global::AlbumList.PlaylistEntry[1];
									global::AlbumList.k = (string[])global::ArrayHelper.a(global::AlbumList.k, new string[global::StringUtil.bl(global::AlbumList.k) + 1 + 1]);
									global::AlbumList.b = (global::AlbumList.PlaylistEntry[])global::ArrayHelper.a(global::AlbumList.b, new global::AlbumList.PlaylistEntry[global::StringUtil.bl(global::AlbumList.b) + 1 + 1]);
									// In case 1 n is set to 0 here; the RadioState check further
									// down can still set it to 1.
									global::AudioHelper.bb(ref global::AppState.dq);
									global::AlbumList.n = 0;
									break;
							}

							// The item is written into k and b at the same index, taken from bl
							// over k, so b must have at least as many slots as k. Every grow step
							// above resizes both arrays together. d goes to k and to the entry's
							// f, while the item's f, i and e go into c, b and bzs.
							global::AppState.rw = true;
							global::AlbumList.k[global::StringUtil.bl(global::AlbumList.k)] = global::GameList.i[global::AppState.oq].d;
							global::AlbumList.b[global::StringUtil.bl(global::AlbumList.k)].c = global::GameList.i[global::AppState.oq].f;
							global::AlbumList.b[global::StringUtil.bl(global::AlbumList.k)].f = global::GameList.i[global::AppState.oq].d;
							global::AlbumList.b[global::StringUtil.bl(global::AlbumList.k)].b = global::GameList.i[global::AppState.oq].i;
							global::AlbumList.b[global::StringUtil.bl(global::AlbumList.k)].bzs = global::GameList.i[global::AppState.oq].e;
							global::AlbumList.i = "MediaPlayer";
							// Only a non-empty RadioState.e triggers this: e and f are cleared,
							// AudioHelper.bb runs on AppState.dq and n becomes 1. With an empty e
							// none of it happens, so n keeps whatever value the switch above left.
							if (global::StringCompare.a(global::RadioState.e, "", false) != 0) {
								global::RadioState.e = "";
								global::RadioState.f = "";
								global::AudioHelper.bb(ref global::AppState.dq);
								global::AlbumList.n = 1;
							}
						}
						else {
							this.f.Enabled = true;
							// The bhe 2 path always discards the current arrays and sets n to 1,
							// then writes the item the same way as the append path.
							global::AlbumList.k = new string[1];
							global::AlbumList.b = new global::AlbumList.PlaylistEntry[1];
							global::AlbumList.k = (string[])global::ArrayHelper.a(global::AlbumList.k, new string[global::StringUtil.bl(global::AlbumList.k) + 1 + 1]);
							global::AlbumList.b = (global::AlbumList.PlaylistEntry[])global::ArrayHelper.a(global::AlbumList.b, new global::AlbumList.PlaylistEntry[global::StringUtil.bl(global::AlbumList.b) + 1 + 1]);
							global::AudioHelper.bb(ref global::AppState.dq);
							global::AlbumList.n = 1;
							global::AppState.rw = true;
							global::AlbumList.k[global::StringUtil.bl(global::AlbumList.k)] = global::GameList.i[global::AppState.oq].d;
							global::AlbumList.b[global::StringUtil.bl(global::AlbumList.k)].c = global::GameList.i[global::AppState.oq].f;
							global::AlbumList.b[global::StringUtil.bl(global::AlbumList.k)].f = global::GameList.i[global::AppState.oq].d;
							global::AlbumList.b[global::StringUtil.bl(global::AlbumList.k)].b = global::GameList.i[global::AppState.oq].i;
							global::AlbumList.b[global::StringUtil.bl(global::AlbumList.k)].bzs = global::GameList.i[global::AppState.oq].e;
							global::AlbumList.i = "MediaPlayer";
							if (global::StringCompare.a(global::RadioState.e, "", false) != 0) {
								global::RadioState.e = "";
								global::RadioState.f = "";
								global::AudioHelper.bb(ref global::AppState.dq);
								global::AlbumList.n = 1;
							}
							// Unlike the append path, this path also moves te to 600 and sets
							// category "VIDEO" together with the usual flag group.
							global::AppState.te = 600;
							global::AppState.nf = 16;
							global::AppState.tk = false;
							global::AppState.tm = false;
							global::AppState.tn = false;
							global::AppState.mr = false;
							global::CategoryState.j = "VIDEO";
						}
					}
					// Some cases are four letters without a dot ("mpeg", "divx", "flac") because
					// only the last four characters are compared. ".jpeg" has five characters, so
					// it is matched by the "jpeg" case.
					string extension = global::StringUtil.aj(global::StringUtil.au(global::GameList.i[global::AppState.oq].d, 4));
					// A C# switch on a string matches exactly, so any case folding of the key must
					// come from aj. A key in a case not listed here falls to default.
					switch (extension) {
						case ".3gp":
						case ".m4v":
						case ".cdg":
						case ".kar":
						case ".avi":
						case ".mpg":
						case "mpeg":
						case ".mod":
						case ".mp4":
						case ".mkv":
						case ".asf":
						case ".wmv":
						case "r-ms":
						case ".mov":
						case ".ogm":
						case "divx":
						case "rmvb":
						case ".vob":
						case ".avs":
						case ".flv":
						case "m2ts":
						case ".iso":
							// Video keys share the flag group used for "dvd" and "upnpvideo": nf
							// 16, te 400, tk, tm, tn and mr false, and category "VIDEO".
							global::AppState.nf = 16;
							global::AppState.tk = false;
							global::AppState.te = 400;
							global::AppState.tm = false;
							global::AppState.tn = false;
							global::AppState.mr = false;
							global::CategoryState.j = "VIDEO";
							break;

						// These audio keys must match the list inside the ENTIRELIST loop further
						// down, which decides what is queued from the whole list.
						case ".sid":
						case ".mp1":
						case ".mp2":
						case ".mp3":
						case ".ogg":
						case ".wma":
						case ".wav":
						case ".m4a":
						case "flac":
							// Same append-or-replace handling as the upnpaudio block above, chosen
							// by bhe, with te moved to 600 only when bhe is 2.
							if (this.bhe != 2) {
								this.f.Enabled = true;
								if (global::NavigationHistory.i != 0) {
									global::AudioHelper.bb(ref global::NavigationHistory.i);
									global::AppState.gk = 0;
								}
								switch (this.bhe) {
									case 0:
										if (global::StringCompare.a(global::AlbumList.k[global::StringUtil.bl(global::AlbumList.k)], "", false) != 0) {
											global::AlbumList.k = (string[])global::ArrayHelper.a(global::AlbumList.k, new string[global::StringUtil.bl(global::AlbumList.k) + 1 + 1]);
											global::AlbumList.b = (global::AlbumList.PlaylistEntry[])global::ArrayHelper.a(global::AlbumList.b, new global::AlbumList.PlaylistEntry[global::StringUtil.bl(global::AlbumList.b) + 1 + 1]);
											this.ld(global::Resources.DefaultStrings.ay);
										}
										if (global::StringUtil.bl(global::AlbumList.k) == 0) {
											global::AlbumList.k = new string[2];
											global::AlbumList.b = new global::AlbumList.PlaylistEntry[2];
										}
										break;
									case 1:
										global::AlbumList.k = new string[1];
										global::AlbumList.b = new global::AlbumList.PlaylistEntry[1];
										global::AlbumList.k = (string[])global::ArrayHelper.a(global::AlbumList.k, new string[global::StringUtil.bl(global::AlbumList.k) + 1 + 1]);
										global::AlbumList.b = (global::AlbumList.PlaylistEntry[])global::ArrayHelper.a(global::AlbumList.b, new global::AlbumList.PlaylistEntry[global::StringUtil.bl(global::AlbumList.b) + 1 + 1]);
										global::AudioHelper.bb(ref global::AppState.dq);
										global::AlbumList.n = 0;
										break;
								}

								global::AppState.rw = true;
								global::AlbumList.k[global::StringUtil.bl(global::AlbumList.k)] = global::GameList.i[global::AppState.oq].d;
								global::AlbumList.b[global::StringUtil.bl(global::AlbumList.k)].c = global::GameList.i[global::AppState.oq].f;
								global::AlbumList.b[global::StringUtil.bl(global::AlbumList.k)].f = global::GameList.i[global::AppState.oq].d;
								global::AlbumList.b[global::StringUtil.bl(global::AlbumList.k)].b = global::GameList.i[global::AppState.oq].i;
								global::AlbumList.b[global::StringUtil.bl(global::AlbumList.k)].bzs = global::GameList.i[global::AppState.oq].e;
								global::AlbumList.i = "MediaPlayer";
								if (global::StringCompare.a(global::RadioState.e, "", false) != 0) {
									global::RadioState.e = "";
									global::RadioState.f = "";
									global::AudioHelper.bb(ref global::AppState.dq);
									global::AlbumList.n = 1;
								}
							}
							else {
								this.f.Enabled = true;
								global::AlbumList.k = new string[1];
								global::AlbumList.b = new global::AlbumList.PlaylistEntry[1];
								global::AlbumList.k = (string[])global::ArrayHelper.a(global::AlbumList.k, new string[global::StringUtil.bl(global::AlbumList.k) + 1 + 1]);
								global::AlbumList.b = (global::AlbumList.PlaylistEntry[])global::ArrayHelper.a(global::AlbumList.b, new global::AlbumList.PlaylistEntry[global::StringUtil.bl(global::AlbumList.b) + 1 + 1]);
								global::AudioHelper.bb(ref global::AppState.dq);
								global::AlbumList.n = 1;
								global::AppState.rw = true;
								global::AlbumList.k[global::StringUtil.bl(global::AlbumList.k)] = global::GameList.i[global::AppState.oq].d;
								global::AlbumList.b[global::StringUtil.bl(global::AlbumList.k)].c = global::GameList.i[global::AppState.oq].f;
								global::AlbumList.b[global::StringUtil.bl(global::AlbumList.k)].f = global::GameList.i[global::AppState.oq].d;
								global::AlbumList.b[global::StringUtil.bl(global::AlbumList.k)].b = global::GameList.i[global::AppState.oq].i;
								global::AlbumList.b[global::StringUtil.bl(global::AlbumList.k)].bzs = global::GameList.i[global::AppState.oq].e;
								global::AlbumList.i = "MediaPlayer";
								if (global::StringCompare.a(global::RadioState.e, "", false) != 0) {
									global::RadioState.e = "";
									global::RadioState.f = "";
									global::AudioHelper.bb(ref global::AppState.dq);
									global::AlbumList.n = 1;
								}
								global::AppState.nf = 16;
								global::AppState.tk = false;
								global::AppState.te = 600;
								global::AppState.tm = false;
								global::AppState.tn = false;
								global::AppState.mr = false;
								global::CategoryState.j = "VIDEO";
							}
							break;

						case ".png":
						case ".gif":
						case ".jpg":
						case "jpeg":
						case ".bmp":
							this.re();
							break;

						// Documents set mr to true and pass d, not itemPath, to qy; comic archives
						// do the same with rb.
						case ".pdf":
						case ".txt":
						case ".nfo":
							global::AppState.mr = true;
							this.qy(global::GameList.i[global::AppState.oq].d);
							break;

						case ".cbr":
						case ".cbz":
						case ".cbt":
							global::AppState.mr = true;
							this.rb(global::GameList.i[global::AppState.oq].d);
							break;

						default:
							// The default checks run in order: a two-character key of ".x" calls
							// re, then an s of "radio", then an s of "youtube". Anything else is
							// handled as a list command or a plain entry.
							if (global::StringCompare.a(global::StringUtil.aj(global::StringUtil.au(global::GameList.i[global::AppState.oq].d, 2)), ".x", false) == 0) {
								this.re();
							}
							else if (global::StringCompare.a(global::GameList.i[global::AppState.oq].s, "radio", false) == 0) {
								// The radio path picks te 135 when tx is set and 131 otherwise,
								// calls NavigationHistory.a, and returns true at once. It is the
								// only return before the end of the method.
								global::AppState.tk = false;
								if (global::AppState.tx) {
									global::AppState.te = 135;
								}
								else {
									global::AppState.te = 131;
								}

								global::AppState.nf = 16;
								global::AppState.tm = false;
								global::AppState.tn = false;
								global::AppState.mr = false;
								global::NavigationHistory.a(ref global::NavigationHistory.l);
								handled = true;
								return handled;
							}
							else if (global::StringCompare.a(global::GameList.i[global::AppState.oq].s, "youtube", false) == 0) {
								// xq is called before te is set to 30 and before nf, tm, tn and tk
								// are changed.
								this.xq(false, false, true);
								global::AppState.nf = 16;
								global::AppState.tm = false;
								global::AppState.tn = false;
								global::AppState.te = 30;
								global::AppState.tk = false;
							}
							else {
								// ENTIRELIST builds a new queue. RadioState e and f are cleared,
								// both arrays become two-slot arrays with k[1] set to a fixed
								// placeholder path, bb runs on dq, and n and Capabilities.b are
								// set to 1. Because e is cleared here, the RadioState check after
								// the loop finds it empty and does not run for this item.
								// ADDENTIRELIST skips this reset and appends to the current
								// arrays.
								if (global::StringCompare.a(global::GameList.i[global::AppState.oq].d, "ENTIRELIST", false) == 0) {
									if (global::StringCompare.a(global::RadioState.e, "", false) != 0) {
										global::RadioState.e = "";
										global::RadioState.f = "";
									}
									global::AlbumList.k = new string[2];
									global::AlbumList.b = new global::AlbumList.PlaylistEntry[2];
									global::AlbumList.k[1] = "C:\\nothingness.mp3";
									global::AudioHelper.bb(ref global::AppState.dq);
									global::AlbumList.n = 1;
									global::Capabilities.b = 1;
								}
								if (global::StringCompare.a(global::GameList.i[global::AppState.oq].d, "ENTIRELIST", false) == 0 || global::StringCompare.a(global::GameList.i[global::AppState.oq].d, "ADDENTIRELIST", false) == 0) {
									// The loop walks GameList.i from index 1 up to bl's value for
									// that array. It stops at the first entry whose d compares
									// equal to "", so entries after a blank one are never queued.
									// Entries whose s is "1000" are skipped; others are queued
									// when their key is one of the audio keys or their p is
									// "upnpaudio".
									for (int lastIndex = global::StringUtil.bl(global::GameList.i), index = 1; index <= lastIndex; index++) {
										if (global::StringCompare.a(global::GameList.i[index].d, "", false) == 0) {
											break;
										}

										if (global::StringCompare.a(global::GameList.i[index].s, "1000", false) != 0) {
											string trackExtension = global::StringUtil.aj(global::StringUtil.au(global::GameList.i[index].d, 4));
											switch (trackExtension) {
												case ".sid":
												case ".mp1":
												case ".mp2":
												case ".mp3":
												case ".ogg":
												case ".wma":
												case ".wav":
												case ".m4a":
												case "flac":
													// Same grow-then-write rule as the single-item path,
													// but only the path (into k and f) and e (into bzs)
													// are copied. c and b of queued entries are not set
													// here.
													if (global::StringCompare.a(global::AlbumList.k[global::StringUtil.bl(global::AlbumList.k)], "", false) != 0) {
														global::AlbumList.k = (string[])global::ArrayHelper.a(global::AlbumList.k, new string[global::StringUtil.bl(global::AlbumList.k) + 1 + 1]);
														global::AlbumList.b = (global::AlbumList.PlaylistEntry[])global::ArrayHelper.a(global::AlbumList.b, new global::AlbumList.PlaylistEntry[global::StringUtil.bl(global::AlbumList.b) + 1 + 1]);
													}
													global::AlbumList.k[global::StringUtil.bl(global::AlbumList.k)] = global::GameList.i[index].d;
													global::AlbumList.b[global::StringUtil.bl(global::AlbumList.k)].bzs = global::GameList.i[index].e;
													global::AlbumList.b[global::StringUtil.bl(global::AlbumList.k)].f = global::GameList.i[index].d;
													break;

												default:
													if (global::StringCompare.a(global::GameList.i[index].p, "upnpaudio", false) == 0) {
														if (global::StringCompare.a(global::AlbumList.k[global::StringUtil.bl(global::AlbumList.k)], "", false) != 0) {
															global::AlbumList.k = (string[])global::ArrayHelper.a(global::AlbumList.k, new string[global::StringUtil.bl(global::AlbumList.k) + 1 + 1]);
															global::AlbumList.b = (global::AlbumList.PlaylistEntry[])global::ArrayHelper.a(global::AlbumList.b, new global::AlbumList.PlaylistEntry[global::StringUtil.bl(global::AlbumList.b) + 1 + 1]);
														}
														global::AlbumList.k[global::StringUtil.bl(global::AlbumList.k)] = global::GameList.i[index].d;
														global::AlbumList.b[global::StringUtil.bl(global::AlbumList.k)].bzs = global::GameList.i[index].e;
														global::AlbumList.b[global::StringUtil.bl(global::AlbumList.k)].f = global::GameList.i[index].d;
													}
													break;
											}
										}
									}
								}

								// This tail runs for every default item that was not ".x", radio
								// or youtube. So any other unmatched item also sets AlbumList.i to
								// "MediaPlayer" and enables f, even when nothing was queued.
								global::AlbumList.i = "MediaPlayer";
								if (global::StringCompare.a(global::RadioState.e, "", false) != 0) {
									global::RadioState.e = "";
									global::RadioState.f = "";
									global::AudioHelper.bb(ref global::AppState.dq);
									global::AlbumList.n = 1;
								}
								this.f.Enabled = true;
							}
							break;
					}
				}
			}

			// Reached by every path of this group except the radio return.
			handled = true;
		}
		else if (global::AppState.te == 2020) {
			// Same "1000" rule as the first group, with iq called for 2020.
			if (global::StringCompare.a(global::GameList.i[global::AppState.oq].s, "1000", false) == 0) {
				this.iq(2020, true, false, true);
			}
			else {
				global::AppState.mr = true;
				// Here aj is applied to d before au takes four characters, the reverse of the key
				// built for the first group. A key of ".pdf", ".txt" or ".nfo" goes to qy; every
				// other item, whatever its type, goes to rb.
				if (global::StringCompare.a(global::StringUtil.au(global::StringUtil.aj(global::GameList.i[global::AppState.oq].d), 4), ".pdf", false) == 0 || global::StringCompare.a(global::StringUtil.au(global::StringUtil.aj(global::GameList.i[global::AppState.oq].d), 4), ".txt", false) == 0 || global::StringCompare.a(global::StringUtil.au(global::StringUtil.aj(global::GameList.i[global::AppState.oq].d), 4), ".nfo", false) == 0) {
					this.qy(global::GameList.i[global::AppState.oq].d);
				}
				else
					this.rb(global::GameList.i[global::AppState.oq].d);
			}

			handled = true;
		}
		else if (global::AppState.te == 1002) {
			// The favourite toggle needs aj to give "fav" for both d and itemPath. It sets
			// EmulatorRegistry.bl to 1000, calls BoolParser.c on GameList.q.d, then flips e. An e
			// equal to DefaultStrings.hq becomes hr, ld gets @as and DatabaseQuery.a gets true;
			// any other e becomes hq, ld gets ar and DatabaseQuery.a gets false.
			if (global::StringCompare.a(global::StringUtil.aj(global::GameList.i[global::AppState.oq].d), "fav", false) == 0 && global::StringCompare.a(global::StringUtil.aj(itemPath), "fav", false) == 0) {
				global::NavigationHistory.a(ref global::NavigationHistory.l);
				global::EmulatorRegistry.bl = 1000;
				global::BoolParser.c(global::GameList.q.d);
				if (global::StringCompare.a(global::GameList.i[global::AppState.oq].e, global::Resources.DefaultStrings.hq, false) == 0) {
					this.ld(global::Resources.DefaultStrings.@as);
					global::GameList.i[global::AppState.oq].e = global::Resources.DefaultStrings.hr;
					global::DatabaseQuery.a(global::EmulatorRegistry.bl, global::GameList.q.p, true);
				}
				else {
					this.ld(global::Resources.DefaultStrings.ar);
					global::GameList.i[global::AppState.oq].e = global::Resources.DefaultStrings.hq;
					global::DatabaseQuery.a(global::EmulatorRegistry.bl, global::GameList.q.p, false);
				}

				global::AppState.mr = false;
				handled = true;
			}
			else {
				string artType = global::GameList.i[global::AppState.oq].t;
				// Art types here are matched through StringCompare.a rather than a switch; these
				// five clear mr and call rf(true).
				if (global::StringCompare.a(artType, "TITLE", false) == 0 || global::StringCompare.a(artType, "FLYER", false) == 0 || global::StringCompare.a(artType, "CABINET", false) == 0 || global::StringCompare.a(artType, "PANEL", false) == 0 || global::StringCompare.a(artType, "MARQUEE", false) == 0) {
					global::AppState.mr = false;
					this.rf(true);
				}
				else if (global::StringCompare.a(artType, "GAMEMANUAL", false) == 0) {
					// The manual is opened from itemPath, the entry's p, not from d. If qy throws,
					// mr is cleared. lo runs whenever mr is false after the call, including that
					// case.
					global::AppState.mr = true;
					try {
						this.qy(itemPath);
					}
					catch (global::System.Exception) {
						global::AppState.mr = false;
					}

					if (global::AppState.mr == false) {
						this.lo();
					}
				}
				else {
					// Any other art type in this mode starts the game with fixed emulator settings
					// and launcher slot 1000. The launch runs on while the page fades (mr), as the
					// Daphne list's launch below sets it.
					global::AppState.mr = true;
					global::Launcher.LaunchInfo daphneInfo;
					daphneInfo = default;
					daphneInfo.b = "DAPHNE";
					daphneInfo.c = "";
					daphneInfo.d = global::EmulatorRegistry.al;
					daphneInfo.e = global::GameList.i[global::AppState.oq].d;
					daphneInfo.f.a = global::GameList.i[global::AppState.oq].i;
					// f.c and f.d both take g here, whereas the emulator launch paths below put h
					// in f.c.
					daphneInfo.f.c = global::GameList.i[global::AppState.oq].g;
					daphneInfo.f.d = global::GameList.i[global::AppState.oq].g;
					daphneInfo.f.b = global::GameList.i[global::AppState.oq].f;
					daphneInfo.f.e = global::GameList.i[global::AppState.oq].p;
					global::Launcher.cbr = 1000;
					// Launcher.a is called only while LaunchFlags.w is exactly 1.0. A true result
					// calls AppState.bx.a when bx is set and then oq; a false result clears mr and
					// skips oq. For any other w, oq runs without Launcher.a.
					if (global::LaunchFlags.w == 1.0) {
						if (global::Launcher.a(daphneInfo, "")) {
							if (global::AppState.bx != null) {
								global::AppState.bx.a();
							}

							this.oq();
						}
						else {
							global::AppState.mr = false;
						}
					}
					else {
						this.oq();
					}
				}

				handled = true;
			}
		}
		else if (global::AppState.te == 1001 || global::AppState.te == 1003 || global::AppState.te == 1004) {
			// Same favourite toggle as the te 1002 group, except that EmulatorRegistry.bl is not
			// reset, so DatabaseQuery.a receives the current bl.
			if (global::StringCompare.a(global::StringUtil.aj(global::GameList.i[global::AppState.oq].d), "fav", false) == 0 && global::StringCompare.a(global::StringUtil.aj(itemPath), "fav", false) == 0) {
				global::NavigationHistory.a(ref global::NavigationHistory.l);
				global::BoolParser.c(global::GameList.q.d);
				if (global::StringCompare.a(global::GameList.i[global::AppState.oq].e, global::Resources.DefaultStrings.hq, false) == 0) {
					this.ld(global::Resources.DefaultStrings.@as);
					global::GameList.i[global::AppState.oq].e = global::Resources.DefaultStrings.hr;
					global::DatabaseQuery.a(global::EmulatorRegistry.bl, global::GameList.q.p, true);
				}
				else {
					this.ld(global::Resources.DefaultStrings.ar);
					global::GameList.i[global::AppState.oq].e = global::Resources.DefaultStrings.hq;
					global::DatabaseQuery.a(global::EmulatorRegistry.bl, global::GameList.q.p, false);
				}

				global::AppState.mr = false;
				handled = true;
			}
			else {
				string artType = global::GameList.i[global::AppState.oq].t;
				// The switch matches exactly, so "gamebase" must be lower case and the other art
				// names upper case. An art type in any other case falls to default and launches
				// the game.
				switch (artType) {
					case "CART":
					case "BOX":
					case "MARQUEE":
					case "TITLE":
					case "CONTROLS":
					case "INSTRUCTIONS":
					case "CUSTOMART1":
					case "CUSTOMART2":
					case "CUSTOMART3":
					case "CUSTOMART4":
					case "CUSTOMART5":
					case "gamebase":
						global::AppState.mr = false;
						string videoPath = "";
						string itemType = global::GameList.i[global::AppState.oq].t;
						string artFolder;
						string artKind;
						global::GameList.GameEntry savedEntry;
						int savedMode;
						// Only the five CUSTOMART types look for a video. Each maps to one field
						// of the current emulator's entry in EmulatorRegistry.bf (ba through be).
						// FileUtil.al is tried with "mp4", then "avi", then "flv", and the first
						// non-empty result is kept.
						if (global::StringCompare.a(itemType, "CUSTOMART1", false) == 0 || global::StringCompare.a(itemType, "CUSTOMART2", false) == 0 || global::StringCompare.a(itemType, "CUSTOMART3", false) == 0 || global::StringCompare.a(itemType, "CUSTOMART4", false) == 0 || global::StringCompare.a(itemType, "CUSTOMART5", false) == 0) {
							artFolder = "";
							artKind = global::GameList.i[global::AppState.oq].t;
							if (global::StringCompare.a(artKind, "CUSTOMART1", false) == 0) {
								artFolder = global::EmulatorRegistry.bf[global::EmulatorRegistry.bl].ba;
							}
							else if (global::StringCompare.a(artKind, "CUSTOMART2", false) == 0) {
								artFolder = global::EmulatorRegistry.bf[global::EmulatorRegistry.bl].bb;
							}
							else if (global::StringCompare.a(artKind, "CUSTOMART3", false) == 0) {
								artFolder = global::EmulatorRegistry.bf[global::EmulatorRegistry.bl].bc;
							}
							else if (global::StringCompare.a(artKind, "CUSTOMART4", false) == 0) {
								artFolder = global::EmulatorRegistry.bf[global::EmulatorRegistry.bl].bd;
							}
							else if (global::StringCompare.a(artKind, "CUSTOMART5", false) == 0) {
								artFolder = global::EmulatorRegistry.bf[global::EmulatorRegistry.bl].be;
							}

							videoPath = global::FileUtil.al(artFolder, global::GameList.q.d, "mp4");
							if (global::StringCompare.a(videoPath, "", false) == 0) {
								videoPath = global::FileUtil.al(artFolder, global::GameList.q.d, "avi");
							}

							if (global::StringCompare.a(videoPath, "", false) == 0) {
								videoPath = global::FileUtil.al(artFolder, global::GameList.q.d, "flv");
							}

							// When a video is found, the entry's d, e and m and AppState.te are
							// set for video play (te 400, category "VIDEO"), then ll, wt and lo
							// run. savedEntry and savedMode are taken first and written back
							// afterwards.
							if (global::StringCompare.a(videoPath, "", false) != 0) {
								savedEntry = global::GameList.i[global::AppState.oq];
								savedMode = global::AppState.te;
								global::AppState.te = 400;
								global::GameList.i[global::AppState.oq].d = videoPath;
								global::GameList.i[global::AppState.oq].e = global::GameList.q.e;
								global::GameList.i[global::AppState.oq].m = 0;
								global::CategoryState.j = "VIDEO";
								this.ll();
								bny = false;
								// An exception from wt is caught and dropped so that lo and the
								// write-back still run; without the catch, te would stay 400.
								try {
									this.wt(false, false, "", "", false, false, false, false, 0.0, 0.0);
								}
								catch (global::System.Exception) {
								}

								this.lo();
								global::AppState.te = savedMode;
								global::GameList.i[global::AppState.oq] = savedEntry;
							}
						}

						// videoPath is still empty for every non-custom art type and for a custom
						// type with no video file, so these call rf(true).
						if (global::StringCompare.a(videoPath, "", false) == 0) {
							this.rf(true);
						}
						break;

					case "MUSIC":
						global::AppState.mr = true;
						// MUSIC and TVAD run in steps across repeated calls. NavigationHistory.a
						// runs on the call where LaunchFlags.w is exactly 1.0, and while w is
						// above -0.5 each call subtracts LaunchFlags.z. For example, w 1.0 and z
						// 0.25 subtract on six calls (1.0 down to -0.25), and the seventh call,
						// with w at -0.5, does the work in the else branch.
						if (global::LaunchFlags.w == 1.0) {
							global::NavigationHistory.a(ref global::NavigationHistory.l);
						}

						if (global::LaunchFlags.w > -0.5) {
							global::LaunchFlags.w -= global::LaunchFlags.z;
						}
						else {
							global::AppState.mr = false;
							// The final step clears mr, calls xl with itemPath, clears
							// BackgroundImages.cu, AppState.dn and the entry's aa, sets mo to -1
							// and calls nx.
							this.xl(itemPath);
							global::BackgroundImages.cu = "";
							global::AppState.mo = -1;
							global::AppState.dn = "";
							global::GameList.i[global::AppState.oq].aa = "";
							this.nx();
						}
						break;

					case "TVAD":
						global::AppState.mr = true;
						if (global::LaunchFlags.w == 1.0) {
							global::NavigationHistory.a(ref global::NavigationHistory.l);
						}

						if (global::LaunchFlags.w > -0.5) {
							global::LaunchFlags.w -= global::LaunchFlags.z;
						}
						else {
							global::AppState.mr = false;
							// GameList.i[1].p is read before the entry at oq is rewritten. The
							// entry's d becomes itemPath and its e becomes the file name without
							// extension, as Path.GetFileNameWithoutExtension returns it.
							string firstItemPath = global::GameList.i[1].p;
							global::GameList.i[global::AppState.oq].d = itemPath;
							global::GameList.i[global::AppState.oq].e = global::System.IO.Path.GetFileNameWithoutExtension(itemPath);
							global::CategoryState.j = "VIDEO";
							// te is set to 400 only around the wt call and then restored from
							// savedView. There is no catch here, so if wt throws, te stays 400.
							int savedView = global::AppState.te;
							global::AppState.te = 400;
							bny = false;
							this.wt(false, false, "", "", false, false, false, false, 0.0, 0.0);
							global::AppState.te = savedView;
							string playPath = firstItemPath;
							// playTitle is read after the rewrite above, so when oq is 1 it is the
							// file name just stored, unless wt changes it.
							string playTitle = global::GameList.i[1].e;
							bool addMode = false;
							bool appendMode = false;
							bool backMode = false;
							string status = "";
							// he receives the first list entry's p and e, with the three mode
							// flags false and status passed by reference.
							this.he(playPath, playTitle, addMode, appendMode, backMode, ref status, false, false);
							this.nx();
							global::BackgroundImages.cu = "";
							global::AppState.mo = -1;
							global::AppState.dn = "";
						}
						break;

					case "GAMEMANUAL":
					case "CUSTOMMANUAL1":
					case "CUSTOMMANUAL2":
					case "CUSTOMMANUAL3":
					case "CUSTOMMANUAL4":
					case "CUSTOMMANUAL5":
						// Same manual handling as in te 1002: qy gets itemPath, a throw clears mr,
						// and lo runs when mr ends up false.
						global::AppState.mr = true;
						try {
							this.qy(itemPath);
						}
						catch (global::System.Exception) {
							global::AppState.mr = false;
						}

						if (global::AppState.mr == false) {
							this.lo();
						}
						break;

					case "OTHERSYS":
						// For s "[EMU]", nothing happens unless Launcher.dii returns true for the
						// current emulator's aj. Then bl takes the entry's u and falls back to 0
						// when u is greater than bl's value for EmulatorRegistry.bf; u 12 against
						// 10 gives 0. Other OTHERSYS entries clear pc, kz and aa and call iq with
						// 7.
						if (global::StringCompare.a(global::GameList.i[global::AppState.oq].s, "[EMU]", false) == 0) {
							if (global::Launcher.dii(global::EmulatorRegistry.bf[global::EmulatorRegistry.bl].aj)) {
								global::EmulatorRegistry.bl = global::GameList.i[global::AppState.oq].u;
								if (global::EmulatorRegistry.bl > global::StringUtil.bl(global::EmulatorRegistry.bf)) {
									global::EmulatorRegistry.bl = 0;
								}

								this.iq(1001, true, false, true);
							}
						}
						else {
							global::AppState.pc = "";
							global::AppState.kz = global::AppState.pc;
							global::GameList.i[global::AppState.oq].aa = "";
							this.iq(7, true, false, true);
						}
						break;

					default:
						// An ac above 0 overrides EmulatorRegistry.bl, so the emulator fields read
						// below and Launcher.cbr come from that entry. With ac 0 or below, the
						// current bl is kept.
						if (global::GameList.i[global::AppState.oq].ac > 0) {
							global::EmulatorRegistry.bl = global::GameList.i[global::AppState.oq].ac;
						}

						global::AppState.mr = true;
						global::Launcher.LaunchInfo launchInfo;
						launchInfo = default;
						launchInfo.b = global::EmulatorRegistry.bf[global::EmulatorRegistry.bl].aj;
						// launchInfo.c takes GameList.q.e here, while the launch path in the last
						// group takes the entry's own e.
						launchInfo.c = global::GameList.q.e;
						launchInfo.d = global::EmulatorRegistry.bf[global::EmulatorRegistry.bl].ao;
						launchInfo.e = global::GameList.i[global::AppState.oq].d;
						launchInfo.f.a = global::GameList.i[global::AppState.oq].i;
						launchInfo.f.c = global::GameList.i[global::AppState.oq].h;
						launchInfo.f.d = global::GameList.i[global::AppState.oq].g;
						launchInfo.f.b = global::GameList.i[global::AppState.oq].f;
						launchInfo.f.e = itemPath;
						global::Launcher.cbr = global::EmulatorRegistry.bl;
						// Launcher.a is tried only while LaunchFlags.w is exactly 1.0. Success
						// calls bx.a when bx is set and then LaunchGame(false); failure clears mr.
						// For any other w, LaunchGame(false) runs directly.
						if (global::LaunchFlags.w == 1.0) {
							if (global::Launcher.a(launchInfo, "")) {
								if (global::AppState.bx != null) {
									global::AppState.bx.a();
								}

								this.LaunchGame(false);
							}
							else {
								global::AppState.mr = false;
							}
						}
						else {
							if (global::GameList.i[global::AppState.oq].ac > 0) {
								global::EmulatorRegistry.bl = global::GameList.i[global::AppState.oq].ac;
							}

							this.LaunchGame(false);
						}
						break;
				}

				handled = true;
			}
		}
		else if (global::StringCompare.a(global::GameList.i[global::AppState.oq].s, "[MAME]", false) != 0) {
			// This last group acts only when te is one of the listed values; for any other te it
			// does nothing and the method returns false.
			if (global::AppState.te == 220 || global::AppState.te == 2220 || global::AppState.te == 222 || global::AppState.te == 2222 || global::AppState.te == 227 || global::AppState.te == 224 || global::AppState.te == 2224 || global::AppState.te == 228 || global::AppState.te == 2228 || global::AppState.te == 226 || global::AppState.te == 2226 || global::AppState.te == 227 || global::AppState.te == 2227) {
				// && binds tighter than ||, so AppState.hu alone is enough to take this branch;
				// otherwise bdl must be set and the emulator's cx false. The branch calls iq only
				// when Launcher.dii returns true for the emulator's aj.
				if (bdl && global::EmulatorRegistry.bf[global::EmulatorRegistry.bl].cx == false || global::AppState.hu) {
					if (global::Launcher.dii(global::EmulatorRegistry.bf[global::EmulatorRegistry.bl].aj)) {
						// "[DAPHNE]" entries set bl to 1000, call iq with 1002 and clear dn. Other
						// entries choose by te: te above 2000 goes to 1004, so te 2224 gives 1004
						// and te 224 gives 1003.
						if (global::StringCompare.a(global::GameList.i[global::AppState.oq].s, "[DAPHNE]", false) == 0) {
							global::EmulatorRegistry.bl = 1000;
							if (global::AppState.te == 29) {
								global::AppState.pc = "DAPHNE";
								global::AppState.kz = global::AppState.pc;
							}

							this.iq(1002, true, false, true);
							global::AppState.dn = "";
						}
						else if (global::AppState.te > 2000) {
							this.iq(1004, true, false, true);
						}
						else {
							this.iq(1003, true, false, true);
						}
					}
				}
				else {
					// The launch data is first filled from the current emulator and the entry. For
					// "[DAPHNE]" entries, b, c, d, e and Launcher.cbr are then overwritten with
					// "DAPHNE", "", EmulatorRegistry.al, d and 1000, and a success goes to oq
					// instead of ot.
					global::AppState.mr = true;
					global::Launcher.LaunchInfo launchInfo;
					launchInfo = default;
					launchInfo.b = global::EmulatorRegistry.bf[global::EmulatorRegistry.bl].aj;
					launchInfo.c = global::GameList.i[global::AppState.oq].e;
					launchInfo.d = global::EmulatorRegistry.bf[global::EmulatorRegistry.bl].ao;
					launchInfo.e = global::GameList.i[global::AppState.oq].d;
					launchInfo.f.a = global::GameList.i[global::AppState.oq].i;
					launchInfo.f.c = global::GameList.i[global::AppState.oq].h;
					launchInfo.f.d = global::GameList.i[global::AppState.oq].g;
					launchInfo.f.b = global::GameList.i[global::AppState.oq].f;
					launchInfo.f.e = itemPath;
					global::Launcher.cbr = global::EmulatorRegistry.bl;
					if (global::StringCompare.a(global::GameList.i[global::AppState.oq].s, "[DAPHNE]", false) == 0) {
						launchInfo.b = "DAPHNE";
						launchInfo.c = "";
						launchInfo.d = global::EmulatorRegistry.al;
						launchInfo.e = global::GameList.i[global::AppState.oq].d;
						global::Launcher.cbr = 1000;
						if (global::AppState.te == 29) {
							global::AppState.pc = "DAPHNE";
							global::AppState.kz = global::AppState.pc;
						}

						if (global::LaunchFlags.w == 1.0) {
							if (global::Launcher.a(launchInfo, "")) {
								if (global::AppState.bx != null) {
									global::AppState.bx.a();
								}

								this.oq();
							}
							else {
								global::AppState.mr = false;
							}
						}
						else {
							this.oq();
						}
					}
					else if (global::LaunchFlags.w == 1.0) {
						// Same single try while LaunchFlags.w is 1.0: success calls bx.a when bx
						// is set and then ot, failure clears mr, and any other w calls ot
						// directly.
						if (global::Launcher.a(launchInfo, "")) {
							if (global::AppState.bx != null) {
								global::AppState.bx.a();
							}

							this.ot();
						}
						else {
							global::AppState.mr = false;
						}
					}
					else {
						this.ot();
					}
				}

				// handled is true for every te in the list above, whichever branch ran.
				handled = true;
			}
		}

		return handled;
	}
}
