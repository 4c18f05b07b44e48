/*
 * Starts a fresh game and hands it standard input and output, running until a quit or the end of
 * input.
 */
using System;

Example.Game.Start().Run(Console.In, Console.Out);
