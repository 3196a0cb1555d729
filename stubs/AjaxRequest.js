// Stand-in for the outside AjaxRequest client script that the Calendar links at jscript/AjaxRequest.js; only the get call that its update script makes.
var AjaxRequest = {
	get: function(Args) {
		var req = new XMLHttpRequest();
		req.onreadystatechange = function() {
			if (req.readyState == 4 && req.status == 200)
				Args.onSuccess(req);
		};
		req.open('GET', Args.url, true);
		req.send(null);
	}
};
