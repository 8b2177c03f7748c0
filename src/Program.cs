using System;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using System.IO;
namespace ConsoleApplication1
{
    class Program
    {
        static IWebDriver driver = new ChromeDriver();

        /// <summary>
        /// The WEBAPP environment variable overrides the default form address.
        /// </summary>
        static string webApp  = Environment.GetEnvironmentVariable("WEBAPP") ?? "http://www.media-mind.de/keyword-density/keyword-dichte.html";
        static string atURL;
        static void Main(string[] args)
        {
            Console.WriteLine("Testdriver: melviVia Vers A");
            // Lets FindElement wait up to 30 seconds for results after each submit.
            driver.Manage().Timeouts().ImplicitWait = TimeSpan.FromSeconds(30);
            driver.Navigate().GoToUrl(webApp);
                try
                {
                    using (StreamReader sr = new StreamReader("./URLs"))
                    {
                        string line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            if (line.IndexOf("http://")>=0)
                                CheckPage(1, line.Replace("http://", ""));
                        }
                    }
                }
                catch (Exception e)
                {
                    // An exception here stops the remaining lines, but the browser is still quit
                    // below.
                    Console.WriteLine("\nerror: " + e.Message);
                    Console.WriteLine("Driver working on "+atURL +" = "+driver.Url);
                }
                Console.WriteLine("endOfURLs");
            driver.Quit();
        }   //Main

        static int anz = 0;
        static void CheckPage(int retriesLeft, string URL)
        {
            // anz also counts retries, so a retried URL gets a new number.
            atURL = "URL(" + ++anz + ")";
            Console.WriteLine(atURL + ": " + URL);
            try
            {
                Console.WriteLine("\n|\nURL=" + URL);
                driver.FindElement(By.XPath("//input[1]")).SendKeys(URL);
                driver.FindElement(By.Name("Submit")).Click();                
                string words= driver.FindElement(By.XPath("//table[3]")).Text;
                string cont = driver.FindElement(By.XPath("//table[4]")).Text;
                string paras = driver.FindElement(By.XPath("//table[5]")).Text;
                Console.WriteLine(words);
                Console.WriteLine(cont);
                Console.WriteLine(paras);
            }
            catch (Exception e)
            {
                Console.WriteLine("for " + atURL +" = "+URL);
                Console.WriteLine("error: " + e.Message + e.ToString() + e.GetType().ToString());
                // Only a first attempt restarts the browser, reloads the form and retries with 0,
                // so a second failure is just logged.
                if (retriesLeft == 1)
                {
                    driver.Quit();
                    driver = new ChromeDriver();
                    driver.Navigate().GoToUrl(webApp);
                    CheckPage(0, URL);
                }
            }
        }//CheckPage
    }
}
