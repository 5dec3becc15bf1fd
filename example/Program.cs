using System;

// Starts at home and reads one command a line until quit or the end of input.
Host.Start();
Console.WriteLine(Host.Usage);
string line;
while ((line = Console.ReadLine()) != null)
{
    try
    {
        if (!Host.Command(line)) break;
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
    {
        Console.WriteLine(Host.Usage);
    }
}
